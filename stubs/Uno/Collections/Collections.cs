// Stand-in for the Uno engine: Uno.Collections, handed on to System.Collections.Generic.
namespace Uno.Collections
{
	public interface IList<T> : System.Collections.Generic.IList<T>
	{
	}

	public static class ListExtensions
	{
		public static T RemoveLast<T>(this IList<T> list)
		{
			var last = list[list.Count - 1];
			list.RemoveAt(list.Count - 1);
			return last;
		}
	}

	public class List<T> : System.Collections.Generic.List<T>, IList<T>
	{
	}

	public class Dictionary<TKey, TValue> : System.Collections.Generic.Dictionary<TKey, TValue>
	{
	}

	public class ObservableList<T> : System.Collections.ObjectModel.Collection<T>, IList<T>
	{
		readonly Action<T> _added;
		readonly Action<T> _removed;

		public ObservableList(Action<T> added, Action<T> removed)
		{
			_added = added;
			_removed = removed;
		}

		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			_added(item);
		}

		protected override void RemoveItem(int index)
		{
			var item = this[index];
			base.RemoveItem(index);
			_removed(item);
		}

		protected override void SetItem(int index, T item)
		{
			var old = this[index];
			base.SetItem(index, item);
			_removed(old);
			_added(item);
		}

		protected override void ClearItems()
		{
			var items = new T[Count];
			CopyTo(items, 0);
			base.ClearItems();
			foreach (var item in items)
				_removed(item);
		}
	}
}
