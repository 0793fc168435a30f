// Stand-in for the Uno engine: keyboard focus and pointer capture.
using System.Collections.Generic;

namespace Uno.Scenes
{
	public static class Input
	{
		static INode _focusedObject;

		public static INode FocusedObject
		{
			get { return _focusedObject; }
			set
			{
				if (_focusedObject == value)
					return;
				var old = _focusedObject;
				_focusedObject = value;
				if (old != null)
					old.RaiseEvent(new LostFocusArgs(old));
				if (value != null)
					value.RaiseEvent(new GotFocusArgs(value));
			}
		}
	}

	public static class Pointer
	{
		static readonly Dictionary<int, INode> _captures = new Dictionary<int, INode>();

		public static INode GetCapture(int pointerIndex)
		{
			INode node;
			return _captures.TryGetValue(pointerIndex, out node) ? node : null;
		}

		public static void Capture(int pointerIndex, INode node)
		{
			_captures[pointerIndex] = node;
		}

		public static void Release(int pointerIndex)
		{
			_captures.Remove(pointerIndex);
		}
	}
}
