/*
 * BeginNew starts an enter or leave animation for an element, which is then driven through its
 * draw, update and abort calls.
 */
namespace Uno.UI.Transitions
{
	public enum EnterLeaveDirection
	{
		Enter,
		Leave
	}

	public interface ITransitionAnimation
	{
		void OnDraw();
		void OnUpdate();
		void OnAbort();
	}

	public interface IEnterLeaveTransition
	{
		ITransitionAnimation BeginNew(Element elm, EnterLeaveDirection direction, Action completedCallback);
	}
}
