/*
 * Holds a set of states with one current state and an optional ongoing transition, and feeds blend
 * requests to the AnimationManager each frame. Changing state either switches at once or, when
 * auto-transition is on and a different state was current, starts a TweenTransition with the
 * configured duration and easing. Update runs the ongoing transition until it reports completion;
 * otherwise it updates the current state and blends it alone. StateManager is set through the
 * manager's StateGroups list and must be set before Update.
 */
using Uno;
using Uno.Collections;
using Uno.Designer;
using Uno.UI;

namespace Uno.Animations
{
    public sealed class StateGroup
    {
        IList<TransitionModifier> _transitionModifiers;
        State _state;
        bool _autoTransitionEnabled;
        Easing _autoTransitionEasing;
        float _autoTransitionDuration;
        List<State> _states;

        public StateGroup()
        {
            _transitionModifiers = new List<TransitionModifier>();
            // Defaults are auto-transition on, with exponential-out easing over a duration of 0.4.
            _autoTransitionEnabled = true;
            _autoTransitionEasing = Easing.ExponentialOut;
            _autoTransitionDuration = 0.4f;
            _states = new List<State>();
        }

        [Hide]
        AnimationManager _StateManager;
        
        [Hide]
        public AnimationManager StateManager
        {
            [Hide]
            get { return _StateManager; }
            [Hide]
            internal set { _StateManager = value; }
        }

        [Designer.Advanced]
        [Designer.DesignerName(@"Current state")]
        public State CurrentState 
        { 
            [Designer.Advanced]
            [Designer.DesignerName(@"Current state")]
            get 
            { 
                return _state; 
            }
            [Designer.Advanced]
            [Designer.DesignerName(@"Current state")]
            set 
            { 
                // With auto-transition on, this builds a TweenTransition from the old state. Its
                // constructor calls ChangeState(s, false), so CurrentState reads the new state
                // right away.
                ChangeState(value, true);
            }
        }

        [Inline, Content, Designer.DesignerName(@"Transition modifiers")]
        [Designer.Advanced]
        public IList<TransitionModifier> TransitionModifiers 
        { 
            [Inline, Content]
            [Designer.DesignerName(@"Transition modifiers")]
            [Designer.Advanced]
            get { return _transitionModifiers; }
        }

        [Designer.Advanced]
        [Designer.DesignerName(@"Use auto-transition")]
        public bool UseAutoTransition 
        {
            [Designer.DesignerName(@"Use auto-transition")]
            [Designer.Advanced]
            get { return _autoTransitionEnabled; }
        }

        [Designer.Advanced]
        [Designer.DesignerName(@"Auto-transition easing")]
        public Easing AutoTransitionEasing 
        {
            [Designer.Advanced]
            [Designer.DesignerName(@"Auto-transition easing")]
            set { _autoTransitionEasing = value; }
        }

        [Designer.DesignerName(@"Auto-transition duration")]
        [Designer.Advanced]
        public float AutoTransitionDuration 
        { 
            [Designer.Advanced]
            [Designer.DesignerName(@"Auto-transition duration")]
            get { return _autoTransitionDuration; }
            [Designer.DesignerName(@"Auto-transition duration")]
            [Designer.Advanced]
            set { _autoTransitionDuration = value; }
        }

        [Primary, Inline]
        public IList<State> States 
        { 
            [Inline]
            [Primary]
            get { return _states; }
        }

        [Hide]
        IStateTransition _OngoingTransition;

        [Hide]
        public IStateTransition OngoingTransition 
        {
            [Hide]
            get { return _OngoingTransition; } 
            [Hide]
            private set { _OngoingTransition = value; } 
        }

        public void ChangeState(State s, bool triggerTransition)
        {
            // Null is ignored. The first state, a repeat of the current state, or
            // triggerTransition false switches directly and calls Start on the state.
            if (s == null)
                return;

            if (_state != null)
            {
                if (_state != s && UseAutoTransition && triggerTransition)
                {
                    BeginTransition(s, AutoTransitionDuration, EasingFunctions.FromEasing(this._autoTransitionEasing));
                    return;
                }
            }

            _state = s;
            _state.Start();
        }

        public void BeginTransition(IStateTransition transition) 
        {
            // Any transition in progress is replaced without being finished.
            OngoingTransition = transition;
        }

        public void BeginTransition(State goalState, float transitionDuration, EasingFunction easingFunction)
        {
            // CurrentState is read here before the TweenTransition constructor changes it, so the
            // old state becomes the from-state.
            BeginTransition(new TweenTransition(this, CurrentState, goalState, transitionDuration, easingFunction));
        }
        
        internal void Update()
        {
            if (OngoingTransition != null)
            {
                // A transition that returns true has already blended its final frame and is
                // dropped. The current state is not updated separately on that frame.
                if (OngoingTransition.Update())
                    OngoingTransition = null;
            }
            else
            {
                var s = CurrentState;
                if (s == null)
                    return;
                s.Update();
                // Progress 0 with no second state gives the current state full weight.
                StateManager.Blend(s, null, 0, this);
            }
        }
    }
}
