// Stand-in for the Uno engine: a scene node holding components (transform, camera frustum, renderers, lights).
using System.Collections.Generic;

namespace Uno.Scenes
{
	public abstract class Component
	{
		public Entity Entity { get; internal set; }
	}

	public class ComponentCollection
	{
		readonly Entity _owner;
		readonly List<Component> _items = new List<Component>();

		internal ComponentCollection(Entity owner)
		{
			_owner = owner;
		}

		public void Add(Component component)
		{
			_items.Add(component);
			component.Entity = _owner;
		}

		public void Each<T>(Action<T> action) where T : Component
		{
			foreach (var c in _items.ToArray())
			{
				var t = c as T;
				if (t != null)
					action(t);
			}
		}

		internal T Get<T>() where T : Component
		{
			foreach (var c in _items)
			{
				var t = c as T;
				if (t != null)
					return t;
			}
			return null;
		}
	}

	public class Entity : Node
	{
		readonly ComponentCollection _components;

		public Entity()
		{
			_components = new ComponentCollection(this);
		}

		public ComponentCollection Components
		{
			get { return _components; }
		}

		public Transform Transform
		{
			get { return _components.Get<Transform>(); }
		}

		public Frustum Frustum
		{
			get { return _components.Get<Frustum>(); }
		}

		internal Entity ParentEntity
		{
			get
			{
				var node = Parent;
				while (node != null && !(node is Entity))
					node = node.Parent;
				return node as Entity;
			}
		}

		public Transform FindTransform()
		{
			for (var e = this; e != null; e = e.ParentEntity)
				if (e.Transform != null)
					return e.Transform;
			return null;
		}

		protected override void OnDraw()
		{
			_components.Each<MeshRendererBase>(DrawRenderer);
			base.OnDraw();
		}

		static void DrawRenderer(MeshRendererBase renderer)
		{
			renderer.Draw();
		}
	}
}
