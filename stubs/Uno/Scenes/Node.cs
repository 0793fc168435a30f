// Stand-in for the Uno engine: the scene graph node, which updates, draws, hit tests and traverses its children.
namespace Uno.Scenes
{
	public class Node : INode
	{
		NodeCollection<INode> _children;
		INode _parent;

		public NodeCollection<INode> Children
		{
			get { return _children ?? (_children = new NodeCollection<INode>(this)); }
		}

		public INode Parent
		{
			get { return _parent; }
		}

		public virtual bool DrawNextFrame
		{
			get { return true; }
		}

		protected virtual void OnAdded(INode parent)
		{
			_parent = parent;
		}

		protected virtual void OnRemoved(INode parent)
		{
			if (_parent == parent)
				_parent = null;
		}

		void INode.OnAdded(INode parent)
		{
			OnAdded(parent);
		}

		void INode.OnRemoved(INode parent)
		{
			OnRemoved(parent);
		}

		public virtual void Update()
		{
			OnUpdate();
		}

		protected virtual void OnUpdate()
		{
			if (_children != null)
				foreach (var child in _children.ToArray())
					child.Update();
		}

		public virtual void FixedUpdate()
		{
			if (_children != null)
				foreach (var child in _children.ToArray())
					child.FixedUpdate();
		}

		public virtual void Draw()
		{
			OnDraw();
		}

		protected virtual void OnDraw()
		{
			if (_children != null)
				foreach (var child in _children.ToArray())
					child.Draw();
		}

		public virtual void HitTest(HitTestArgs args)
		{
			if (_children != null)
				for (int i = _children.Count; i-- > 0; )
					_children[i].HitTest(args);
		}

		public virtual void RaiseEvent(SceneEventArgs args)
		{
			if (_parent != null)
				_parent.RaiseEvent(args);
		}

		public virtual bool Traverse(System.Predicate<INode> visit)
		{
			if (visit != null && visit(this))
				return true;
			if (_children != null)
				foreach (var child in _children.ToArray())
					if (child.Traverse(visit))
						return true;
			return false;
		}

		public void TraverseType<T>(Action<T> visit) where T : class, INode
		{
			Traverse(delegate(INode node)
			{
				var t = node as T;
				if (t != null)
					visit(t);
				return false;
			});
		}

		public virtual void ApplyStyle(object target)
		{
			if (_parent != null)
				_parent.ApplyStyle(target);
		}
	}
}
