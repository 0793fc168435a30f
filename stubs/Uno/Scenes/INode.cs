// Stand-in for the Uno engine: the scene graph node interface.
namespace Uno.Scenes
{
	public interface INode
	{
		INode Parent { get; }
		bool DrawNextFrame { get; }
		void OnAdded(INode parent);
		void OnRemoved(INode parent);
		void Update();
		void FixedUpdate();
		void Draw();
		void HitTest(HitTestArgs args);
		void RaiseEvent(SceneEventArgs args);
		bool Traverse(System.Predicate<INode> visit);
		void ApplyStyle(object target);
	}
}
