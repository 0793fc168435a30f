/*
 * Blends from one state to another over a fixed span of frame time. The constructor makes the goal
 * state current at once, keeps the old state playing, and starts or rewinds the goal state
 * according to its PlayTrigger. Each Update then eases the elapsed fraction and requests a blend
 * until the fraction reaches 1.
 */
using Uno;
using Uno.Collections;

namespace Uno.Animations
{
    public class TweenTransition : IStateTransition
    {
        readonly State _fromState;
        readonly State _toState;
        readonly double _duration;
        readonly EasingFunction _easingFunction;
        readonly StateGroup _stateGroup;
        readonly double _startTime;
        readonly double _startProgress;
        
        static double Time { get { return Uno.Time.FrameTimeDouble; } }

        public bool Update()
        {
            // Progress is the elapsed time over duration plus the starting offset. For example,
            // duration 0.4, 0.1 elapsed and start 0.5 give 0.75.
            var p = (Time - _startTime) / _duration + _startProgress;
            if (p < 1)
            {
                var ep = _easingFunction((float)p);

                _fromState.Update();
                _toState.Update();

                _stateGroup.StateManager.Blend(_fromState, _toState, ep, _stateGroup);
                return false;
            }
            else
            {
                // A goal state set to play on transition end is started here, from position 0
                // because the constructor seeked it there. This last frame blends the goal at full
                // weight and returns true.
                if (_toState.PlayTrigger == PlayTrigger.TransitionEnd)
                    _toState.Start();

                _toState.Update();
                _stateGroup.StateManager.Blend(_fromState, _toState, 1, _stateGroup);
                return true;
            }
        }
        
        public TweenTransition(StateGroup stateGroup, State fromState, State toState, double autoTransitionDuration, EasingFunction easingFunction, double progress = 0)
        {
            _fromState = fromState;
            _toState = toState;
            _duration = autoTransitionDuration;
            _easingFunction = easingFunction;
            _stateGroup = stateGroup;
            _startTime = Time;
            _startProgress = progress;

            _stateGroup.ChangeState(toState, false);
            fromState.Resume();
            if (toState.PlayTrigger == PlayTrigger.TransitionStart)
                toState.Resume();
            else
            {
                toState.Pause();
                toState.Seek(0);
            }
        }
    }
}
