/*
 * A state transition whose progress is set from outside instead of being driven by time. Each
 * Update advances both states, eases Progress and asks the group's manager to blend them. Update
 * always returns false, so StateGroup never drops it on its own; it stays until another transition
 * replaces it.
 */
using Uno;
using Uno.Collections;

namespace Uno.Animations
{
    public class ControlledProgressTransition : IStateTransition
    {
        readonly StateGroup _stateGroup;
        readonly State _fromState;
        readonly State _toState;

        float _Progress;
        public float Progress
        {
            get { return _Progress; }
            set { _Progress = value; }
        }

        readonly EasingFunction _easingFunction;
        
        public bool Update()
        {
            _fromState.Update();
            _toState.Update();
            var ep = _easingFunction(Progress);
            _stateGroup.StateManager.Blend(_fromState, _toState, ep, _stateGroup);
            return false;
        }
        
        public ControlledProgressTransition(StateGroup stateGroup, State fromState, State toState, EasingFunction easingFunction)
        {
            _stateGroup = stateGroup;
            _fromState = fromState;
            _toState = toState;
            _easingFunction = easingFunction;
        }
    }
}
