// Stand-in for the Uno engine: objects updated once a frame.
namespace Uno.Scenes
{
	public interface IUpdate
	{
		void Update();
	}

	public static class UpdateManager
	{
		static readonly System.Collections.Generic.List<IUpdate> _items = new System.Collections.Generic.List<IUpdate>();

		public static void Add(IUpdate item)
		{
			_items.Add(item);
		}

		public static void Remove(IUpdate item)
		{
			_items.Remove(item);
		}

		internal static void Clear()
		{
			_items.Clear();
		}

		internal static void Update()
		{
			foreach (var item in _items.ToArray())
				if (_items.Contains(item))
					item.Update();
		}
	}
}
