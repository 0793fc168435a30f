/*
 * Scene node that forwards update, fixed update, draw, hit testing, events and traversal to just
 * one of its child nodes, chosen by a float index that can be animated. CurrentNode is recomputed
 * on every access, and with an empty list each forwarded call returns without doing anything.
 */
using Uno;
using Uno.Scenes;
using Uno.Collections;
using Uno.Designer;

namespace Zenladex
{
	public class NodeSwitcher : Uno.Scenes.INode, Uno.Scenes.IUpdate
	{
		List<Uno.Scenes.INode> _nodes;
		[Primary]
		public List<Uno.Scenes.INode> Nodes { [Primary]get {return _nodes;} }
		
		Uno.Scenes.INode _parent;
		
		float _CurrentNodeIndex;
		
		public float CurrentNodeIndex
		{
			get {return _CurrentNodeIndex;}
			set {_CurrentNodeIndex = value;}
		}
		
		public bool DrawNextFrame { get { return true; } }
		
		public Uno.Scenes.INode Parent { get{return _parent;}}
		
		public Uno.Scenes.INode CurrentNode { get
		{
			if (Nodes.Count == 0) return null;
			
			// The index is truncated, then clamped: with 3 nodes, 1.7 gives 1, -2 gives 0 and 5
			// gives 2.
			var clampedIndex = Uno.Math.Clamp ((int)CurrentNodeIndex, 0, Nodes.Count - 1);
			return Nodes[clampedIndex];
		} }
		
		public NodeSwitcher()
		{
			_nodes = new Uno.Collections.List<INode>();
		}
		
		public void ApplyStyle(object target)
		{
		}
		
		public Uno.Float2 ToAbsolute(Uno.Float2 f)
		{
			return f;
		}
		
		public Uno.Float2 FromAbsolute (Uno.Float2 f)
		{
			return f;
		}

		public void OnAdded(Uno.Scenes.INode parent) { _parent = parent; }
		public void OnRemoved(Uno.Scenes.INode parent)
		{
			// A removal from any parent other than the recorded one is ignored.
			if (_parent != parent) return;
			_parent = null;
		}
		
		public void Update()
		{
			if (CurrentNode == null) return;
			CurrentNode.Update();
		}

		public void FixedUpdate()
		{
			if (CurrentNode == null) return;
			CurrentNode.FixedUpdate();
		}

		public void Draw()
		{
			if (CurrentNode == null) return;
			CurrentNode.Draw();
		}

		public  void HitTest(Uno.Scenes.HitTestArgs args)
		{
			if (CurrentNode == null) return;
			CurrentNode.HitTest(args);
		}

		public  void RaiseEvent (Uno.Scenes.SceneEventArgs args)
		{
			if (CurrentNode == null) return;
			CurrentNode.RaiseEvent(args);
		}

		public  bool Traverse (System.Predicate<Uno.Scenes.INode> visit)
		{
			// Visits the switcher itself first, then only the current child's subtree, so the
			// other children are never visited.
			if (visit != null && visit(this)) return true;
			if (CurrentNode == null) return false;
			if (CurrentNode.Traverse(visit)) return true;
			return false;
		}
	}
}
