/*
 * Gathers blend requests from its state groups each frame and turns them into one value per
 * animated target. Update clears the previous frame's requests, then lets each group call Blend
 * for its current state or its ongoing transition. It then groups the tracks of every requested
 * state by target delegate, weights them by blend progress and transition modifiers, and pushes
 * the weighted sum to each target. A group added to StateGroups gets this manager as its
 * StateManager and loses it when removed, so a group must be in the list before its Update runs.
 */
using Uno;
using Uno.Collections;
using Uno.Animations;

namespace Uno.UI
{
    public partial class AnimationManager
    {
        ObservableList<StateGroup> _groups;
        
        [Uno.Designer.DesignerName(@"State groups")]
        [Uno.Designer.Group(@"Common", 0)]
        [Uno.Designer.Components]
        public IList<StateGroup> StateGroups 
        { 
            [Uno.Designer.Group(@"Common", 0)]
            get 
            {
                // The list is created lazily so the add and remove callbacks are wired from the
                // first group on. Update skips the groups when the list was never created.
                if (_groups == null)
                    _groups = new ObservableList<StateGroup>(OnStateGroupAdded, OnStateGroupRemoved);  
                return _groups;
            }
        }

        void OnStateGroupAdded(StateGroup group)
        {
            group.StateManager = this;
        }

        void OnStateGroupRemoved(StateGroup group)
        {
            group.StateManager = null;
        }

        public void Update()
        {
            // Clearing first means only the blends requested during this call are pushed.
            ClearWeights();
            if (_groups != null)
                foreach (var group in _groups)
                    group.Update();
            BlendAndPush();
        }

        /// <summary>
        /// One blend request. State1 gets 1 minus the possibly modified progress, and State2 gets
        /// that progress.
        /// </summary>
        class BlendEntry
        {
            public readonly State State1;
            public readonly State State2;
            public readonly double Progress;
            public readonly StateGroup StateGroup;
            public BlendEntry(State state1, State state2, double progress, StateGroup stateGroup)
            {
                State1 = state1;
                State2 = state2;
                Progress = progress;
                StateGroup = stateGroup;
            }
        }

        List<BlendEntry> _blendEntries;

        class Entry<T>
        {
            public readonly State State;
            public readonly Track<T> Track;
            public readonly double Weight;
            public Entry(State state, Track<T> t, double w)
            {
                State = state;
                Track = t;
                Weight = w;
            }
        }

        void ClearWeights()
        {
            _blendEntries.Clear();
        }

        public AnimationManager()
        {
            _blendEntries = new List<BlendEntry>();
        }
        
        public void Blend(State state1, State state2, double progress, StateGroup stateGroup)
        {
            // A lone state, with state2 null, must have progress 0 so that it takes full weight 1
            // after inversion. Any other progress throws, with the progress as the message.
            if (state2 == null && progress != 0)
                throw new Exception(progress.ToString());
            
            _blendEntries.Add(new BlendEntry(state1, state2, progress, stateGroup));
        }

        void BlendAndPush()
        {
            PushFloat(Aggregate<float>());
            PushFloat2(Aggregate<Float2>());
            PushFloat3(Aggregate<Float3>());
            PushFloat4(Aggregate<Float4>());
        }

        /// <summary>
        /// Contributions are keyed by TargetDelegate, so tracks from different states that drive
        /// the same setter are summed together. Each key only collects Track&lt;T&gt; entries of
        /// one T, which is what lets the Push methods cast the key to Action&lt;T&gt;.
        /// </summary>
        Dictionary<object, List<Entry<T>>> Aggregate<T>()
        {
            var d = new Dictionary<object, List<Entry<T>>>();
            foreach (var e in _blendEntries)
            {
                AggregateTracks<T>(d, e, e.State1, e.Progress, invertWeights: true);
                if (e.State2 != null)
                    AggregateTracks<T>(d, e, e.State2, e.Progress, invertWeights: false);
            }
            return d;
        }

        void AggregateTracks<T>(Dictionary<object, List<Entry<T>>> d, BlendEntry e, State state, double progress, bool invertWeights)
        {
            if (state.Animation == null)
                return;
                
            foreach (var t in state.Animation.Tracks)
            {
                var t2    = t as Track<T>;
                if (t2 == null)
                    continue;
                if (t2.TargetDelegate == null)
                    continue;
                if (!d.ContainsKey(t2.TargetDelegate))
                    d.Add(t2.TargetDelegate, new List<Entry<T>>());

                // The first matching modifier remaps progress for this target. For example, Delay
                // 0.2, Duration 0.5 and progress 0.45 give (0.45 - 0.2) / 0.5 = 0.5, clamped to
                // 0..1, then eased.
                var weight = progress;
                foreach (var mod in e.StateGroup.TransitionModifiers)
                {
                    if (mod.FromState != e.State1) continue;
                    if (mod.ToState != e.State2) continue;
                    if (mod.TargetTrack.TargetDelegateObject != t2.TargetDelegateObject) continue;
                    weight = EasingFunctions.FromEasing(mod.Easing)((float)Math.Clamp((weight - mod.Delay) / mod.Duration, 0.0, 1.0));
                    break;
                }

                // Inverting after the modifier keeps the weights of the two states summing to 1
                // for a target that both states animate, since both look up the same modifier.
                if (invertWeights)
                    weight = 1 - weight;
                    
                d[t2.TargetDelegate].Add(new Entry<T>(state, t2, weight));
            }
        }

        void PushFloat(Dictionary<object, List<Entry<float>>> d)
        {
            foreach (var e in d)
            {
                // The pushed value is the sum of sample times weight. With weights 0.3 and 0.7 on
                // samples 10 and 20, the setter gets 3 + 14 = 17.
                float f = 0f;
                foreach (var entry in e.Value)
                    f += entry.Track.Sample(entry.State.CurrentTime) * (float)entry.Weight;
                ((Action<float>)e.Key)(f);
            }
        }

        void PushFloat2(Dictionary<object, List<Entry<Float2>>> d)
        {
            foreach (var e in d)
            {
                Float2 f = new Float2(0f);
                foreach (var entry in e.Value)
                    f += entry.Track.Sample(entry.State.CurrentTime) * (float)entry.Weight;
                ((Action<Float2>)e.Key)(f);
            }
        }

        void PushFloat3(Dictionary<object, List<Entry<Float3>>> d)
        {
            foreach (var e in d)
            {
                Float3 f = new Float3(0f);
                foreach (var entry in e.Value)
                    f += entry.Track.Sample(entry.State.CurrentTime) * (float)entry.Weight;
                ((Action<Float3>)e.Key)(f);
            }
        }

        void PushFloat4(Dictionary<object, List<Entry<Float4>>> d)
        {
            foreach (var e in d)
            {
                Float4 f = new Float4(0f);
                foreach (var entry in e.Value)
                    f += entry.Track.Sample(entry.State.CurrentTime) * (float)entry.Weight;
                ((Action<Float4>)e.Key)(f);
            }
        }
    }
}
