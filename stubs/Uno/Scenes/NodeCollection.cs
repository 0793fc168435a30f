// Stand-in for the Uno engine: a node's children, telling each node when it is added to its owner.
using System.Collections.Generic;

namespace Uno.Scenes
{
	public class NodeCollection<T> : IEnumerable<T> where T : INode
	{
		readonly INode _owner;
		readonly List<T> _items = new List<T>();

		public NodeCollection(INode owner)
		{
			_owner = owner;
		}

		public int Count
		{
			get { return _items.Count; }
		}

		public T this[int index]
		{
			get { return _items[index]; }
		}

		public void Add(T item)
		{
			_items.Add(item);
			item.OnAdded(_owner);
		}

		public int IndexOf(T item)
		{
			return _items.IndexOf(item);
		}

		public T[] ToArray()
		{
			return _items.ToArray();
		}

		public IEnumerator<T> GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _items.GetEnumerator();
		}
	}
}
