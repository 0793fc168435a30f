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
        readonly StateGroup _sm;
        readonly double _startTime;
        readonly double _startProgress;
        
        static double Time { get { return Uno.Time.FrameTimeDouble; } }

        public bool Update()
        {
            var p = (Time - _startTime) / _duration + _startProgress;
            if (p < 1)
            {
                var ep = _easingFunction((float)p);

                _fromState.Update();
                _toState.Update();

                _sm.StateManager.Blend(_fromState, _toState, ep, _sm);
                return false;
            }
            else
            {
                if (_toState.PlayTrigger == PlayTrigger.TransitionEnd)
                    _toState.Start();

                _toState.Update();
                _sm.StateManager.Blend(_fromState, _toState, 1, _sm);
                return true;
            }
        }
        
        public TweenTransition(StateGroup sm, State fromState, State toState, double duration, EasingFunction easingFunc, double startProgress = 0)
        {
            _fromState = fromState;
            _toState = toState;
            _duration = duration;
            _easingFunction = easingFunc;
            _sm = sm;
            _startTime = Time;
            _startProgress = startProgress;

            _sm.ChangeState(toState, false);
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
