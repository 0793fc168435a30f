using Uno;
using Uno.Collections;

namespace Uno.Animations
{
    public class ControlledProgressTransition : IStateTransition
    {
        readonly StateGroup _sm;
        readonly State _fromState;
        readonly State _toState;

        float _Progress;
        public float Progress
        {
            get { return _Progress; }
            set { _Progress = value; }
        }

        readonly EasingFunction _easingFunc;
        
        public bool Update()
        {
            _fromState.Update();
            _toState.Update();
            var ep = _easingFunc(Progress);
            _sm.StateManager.Blend(_fromState, _toState, ep, _sm);
            return false;
        }
        
        public ControlledProgressTransition(StateGroup sm, State fromState, State toState, EasingFunction easingFunc)
        {
            _sm = sm;
            _fromState = fromState;
            _toState = toState;
            _easingFunc = easingFunc;
        }
    }
}
