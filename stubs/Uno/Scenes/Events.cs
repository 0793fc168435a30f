// Stand-in for the Uno engine: scene events (pointer, key, text, focus), their handlers, and hit testing.
using Uno.Platform;

namespace Uno.Scenes
{
	public delegate void SceneEventHandler(object sender, SceneEventArgs args);
	public delegate void PointerDownHandler(object sender, PointerDownArgs args);
	public delegate void PointerMoveHandler(object sender, PointerMoveArgs args);
	public delegate void PointerUpHandler(object sender, PointerUpArgs args);
	public delegate void PointerEnterHandler(object sender, PointerEnterArgs args);
	public delegate void PointerLeaveHandler(object sender, PointerLeaveArgs args);
	public delegate void PointerTappedHandler(object sender, PointerTappedArgs args);
	public delegate void KeyDownHandler(object sender, KeyDownArgs args);
	public delegate void KeyUpHandler(object sender, KeyUpArgs args);
	public delegate void TextInputHandler(object sender, TextInputArgs args);

	public class SceneEventArgs : EventArgs
	{
		public INode Origin { get; private set; }
		public bool IsHandled { get; set; }

		public SceneEventArgs(INode origin)
		{
			Origin = origin;
		}
	}

	public class PointerEventArgs : SceneEventArgs
	{
		public Float2 PointCoord { get; private set; }
		public PointerType PointerType { get; private set; }
		public int PointerIndex { get; private set; }

		public PointerEventArgs(INode origin, Float2 pointCoord, PointerType pointerType, int pointerIndex)
			: base(origin)
		{
			PointCoord = pointCoord;
			PointerType = pointerType;
			PointerIndex = pointerIndex;
		}

		public bool IsPointerCaptured
		{
			get { return Pointer.GetCapture(PointerIndex) != null; }
		}

		public void CapturePointer()
		{
			Pointer.Capture(PointerIndex, Origin);
		}

		public void ReleasePointer()
		{
			Pointer.Release(PointerIndex);
		}
	}

	public class PointerDownArgs : PointerEventArgs
	{
		public PointerDownArgs(INode origin, Float2 pointCoord, PointerType pointerType, int pointerIndex)
			: base(origin, pointCoord, pointerType, pointerIndex)
		{
		}
	}

	public class PointerMoveArgs : PointerEventArgs
	{
		public PointerMoveArgs(INode origin, Float2 pointCoord, PointerType pointerType, int pointerIndex)
			: base(origin, pointCoord, pointerType, pointerIndex)
		{
		}
	}

	public class PointerUpArgs : PointerEventArgs
	{
		public PointerUpArgs(INode origin, Float2 pointCoord, PointerType pointerType, int pointerIndex)
			: base(origin, pointCoord, pointerType, pointerIndex)
		{
		}
	}

	public class PointerEnterArgs : PointerEventArgs
	{
		public PointerEnterArgs(INode origin, Float2 pointCoord, PointerType pointerType, int pointerIndex)
			: base(origin, pointCoord, pointerType, pointerIndex)
		{
		}
	}

	public class PointerLeaveArgs : PointerEventArgs
	{
		public PointerLeaveArgs(INode origin, Float2 pointCoord, PointerType pointerType, int pointerIndex)
			: base(origin, pointCoord, pointerType, pointerIndex)
		{
		}
	}

	public class PointerTappedArgs : PointerEventArgs
	{
		public PointerTappedArgs(INode origin, Float2 pointCoord, PointerType pointerType, int pointerIndex)
			: base(origin, pointCoord, pointerType, pointerIndex)
		{
		}
	}

	public class KeyDownArgs : SceneEventArgs
	{
		public Key Key { get; private set; }

		public KeyDownArgs(INode origin, Key key)
			: base(origin)
		{
			Key = key;
		}
	}

	public class KeyUpArgs : SceneEventArgs
	{
		public KeyUpArgs(INode origin)
			: base(origin)
		{
		}
	}

	public class TextInputArgs : SceneEventArgs
	{
		public string Text { get; private set; }

		public TextInputArgs(INode origin, string text)
			: base(origin)
		{
			Text = text;
		}
	}

	public class GotFocusArgs : SceneEventArgs
	{
		public GotFocusArgs(INode origin)
			: base(origin)
		{
		}
	}

	public class LostFocusArgs : SceneEventArgs
	{
		public LostFocusArgs(INode origin)
			: base(origin)
		{
		}
	}

	public class HitTestArgs
	{
		readonly System.Collections.Generic.List<INode> _hits = new System.Collections.Generic.List<INode>();

		public Float2 PointCoord { get; private set; }

		public HitTestArgs(Float2 pointCoord)
		{
			PointCoord = pointCoord;
		}

		public System.Collections.Generic.IReadOnlyList<INode> Hits
		{
			get { return _hits; }
		}

		public void Hit(INode node)
		{
			_hits.Add(node);
		}
	}
}
