// Stand-in for the Uno engine: keyboard focus, pointer capture, and the routing of the window's input into the scene.
using System.Collections.Generic;
using System.Linq;
using Uno.Platform;

namespace Uno.Scenes
{
	public static class Input
	{
		const float TapDistance = 10;

		static INode _focusedObject;
		static INode _root;
		static Window _window;
		static INode _pressed;
		static Float2 _pressPoint;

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

		// A new application starts with nothing focused, pressed or captured.
		internal static void Reset()
		{
			_focusedObject = null;
			_pressed = null;
			Pointer.Release(0);
		}

		// The scene the application updates receives the input of the application's window.
		internal static void Attach(INode root)
		{
			_root = root;
			var window = Application.Current != null ? Application.Current.Window : null;
			if (window == _window)
				return;
			if (_window != null)
			{
				_window.PointerPressed -= OnPointerPressed;
				_window.PointerMoved -= OnPointerMoved;
				_window.PointerReleased -= OnPointerReleased;
				_window.KeyDown -= OnKeyDown;
				_window.KeyUp -= OnKeyUp;
				_window.TextInput -= OnTextInput;
			}
			_window = window;
			if (window == null)
				return;
			window.PointerPressed += OnPointerPressed;
			window.PointerMoved += OnPointerMoved;
			window.PointerReleased += OnPointerReleased;
			window.KeyDown += OnKeyDown;
			window.KeyUp += OnKeyUp;
			window.TextInput += OnTextInput;
		}

		// Every node under the point, innermost and front-most first (nodes report children, front to back, before themselves).
		static IReadOnlyList<INode> HitTest(Float2 point)
		{
			var args = new HitTestArgs(point);
			if (_root != null)
				_root.HitTest(args);
			return args.Hits;
		}

		static INode Target(Float2 point)
		{
			var captured = Pointer.GetCapture(0);
			if (captured != null)
				return captured;
			var hits = HitTest(point);
			return hits.Count > 0 ? hits[0] : null;
		}

		static void OnPointerPressed(object sender, WindowPointerEventArgs e)
		{
			var hits = HitTest(e.Position);
			_pressed = hits.Count > 0 ? hits[0] : null;
			_pressPoint = e.Position;
			var target = Pointer.GetCapture(0) ?? _pressed;
			if (target != null)
				target.RaiseEvent(new PointerDownArgs(target, e.Position, PointerType.Mouse, 0));
		}

		static void OnPointerMoved(object sender, WindowPointerEventArgs e)
		{
			var target = Target(e.Position);
			if (target != null)
				target.RaiseEvent(new PointerMoveArgs(target, e.Position, PointerType.Mouse, 0));
		}

		// Up goes to the capturing node (else the one under the point). Down and up no further apart than TapDistance
		// is a tap on the innermost node under both points: the pressed node or the nearest parent of it still hit.
		static void OnPointerReleased(object sender, WindowPointerEventArgs e)
		{
			var target = Target(e.Position);
			if (target != null)
				target.RaiseEvent(new PointerUpArgs(target, e.Position, PointerType.Mouse, 0));
			Pointer.Release(0);
			var pressed = _pressed;
			_pressed = null;
			if (Vector.Length(e.Position - _pressPoint) > TapDistance)
				return;
			var hits = HitTest(e.Position);
			for (var node = pressed; node != null; node = node.Parent)
				if (hits.Contains(node))
				{
					node.RaiseEvent(new PointerTappedArgs(node, e.Position, PointerType.Mouse, 0));
					return;
				}
		}

		static void OnKeyDown(object sender, KeyEventArgs e)
		{
			if (_focusedObject != null)
				_focusedObject.RaiseEvent(new KeyDownArgs(_focusedObject, e.Key));
		}

		static void OnKeyUp(object sender, KeyEventArgs e)
		{
			if (_focusedObject != null)
				_focusedObject.RaiseEvent(new KeyUpArgs(_focusedObject));
		}

		static void OnTextInput(object sender, WindowTextEventArgs e)
		{
			if (_focusedObject != null)
				_focusedObject.RaiseEvent(new TextInputArgs(_focusedObject, e.Text));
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
