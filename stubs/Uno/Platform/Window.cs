// Stand-in for the Uno engine: the platform window, i.e. the user's screen (printed lines) and keyboard (standard input).
using System;
using System.Globalization;

namespace Uno.Platform
{
	public class Window
	{
		string _title;
		bool _fullscreen;

		public bool IsClosed { get; private set; }
		public PointerCursor PointerCursor { get; set; }
		/// <summary>
		/// This stub always gives 1920 by 1080, while the engine's window reports the size of the
		/// real window.
		/// </summary>
		public Int2 ClientSize { get { return new Int2(1920, 1080); } }

		public event EventHandler<KeyEventArgs> KeyDown;
		internal event EventHandler<KeyEventArgs> KeyUp;
		internal event EventHandler<WindowPointerEventArgs> PointerPressed;
		internal event EventHandler<WindowPointerEventArgs> PointerMoved;
		internal event EventHandler<WindowPointerEventArgs> PointerReleased;
		internal event EventHandler<WindowTextEventArgs> TextInput;
		public event EventHandler<ClosingEventArgs> Closing;
		public event EventHandler<Uno.EventArgs> Closed;

		public string Title
		{
			get { return _title; }
			set
			{
				_title = value;
				Print("window title: " + value);
			}
		}

		public bool Fullscreen
		{
			get { return _fullscreen; }
			set
			{
				_fullscreen = value;
				Print("window fullscreen: " + (value ? "on" : "off"));
			}
		}

		/// <summary>
		/// This is empty in this stub, while the engine's window asks the platform for text input
		/// here; HandleInput raises TextInput for `text` lines whether or not this was called.
		/// </summary>
		public void BeginTextInput()
		{
		}

		public void EndTextInput()
		{
		}

		public void Close()
		{
			if (IsClosed)
				return;
			var args = new ClosingEventArgs();
			if (Closing != null)
				Closing(this, args);
			if (args.Cancel)
				return;
			IsClosed = true;
			Print("window closed");
			if (Closed != null)
				Closed(this, Uno.EventArgs.Empty);
		}

		// One event a line: `down x y`, `move x y`, `up x y`, a key name, or `text <typed text>`.
		public void HandleInput(string line)
		{
			var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				return;
			if (words[0] == "text")
			{
				var text = line.TrimStart().Substring(4);
				if (text.StartsWith(" "))
					text = text.Substring(1);
				if (text.Length > 0 && TextInput != null)
					TextInput(this, new WindowTextEventArgs(text));
				return;
			}
			float x, y;
			if (words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
				&& float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
			{
				var pointer = words[0] == "down" ? PointerPressed : words[0] == "move" ? PointerMoved : words[0] == "up" ? PointerReleased : null;
				if (pointer != null)
					pointer(this, new WindowPointerEventArgs(new Float2(x, y)));
				return;
			}
			Key key;
			if (words.Length != 1 || !char.IsLetter(words[0][0]) || !Enum.TryParse(words[0], true, out key))
				return;
			if (KeyDown != null)
				KeyDown(this, new KeyEventArgs(key));
			if (KeyUp != null)
				KeyUp(this, new KeyEventArgs(key));
		}

		static void Print(string text)
		{
			var time = Application.Current != null ? Application.Current.FrameTime : 0;
			Console.WriteLine("[" + time.ToString("0.00", CultureInfo.InvariantCulture) + "] " + text);
		}
	}

	public class KeyEventArgs : Uno.EventArgs
	{
		public Key Key { get; private set; }

		public KeyEventArgs(Key key)
		{
			Key = key;
		}
	}

	internal class WindowPointerEventArgs : Uno.EventArgs
	{
		public Float2 Position { get; private set; }

		public WindowPointerEventArgs(Float2 position)
		{
			Position = position;
		}
	}

	internal class WindowTextEventArgs : Uno.EventArgs
	{
		public string Text { get; private set; }

		public WindowTextEventArgs(string text)
		{
			Text = text;
		}
	}

	public class ClosingEventArgs : Uno.EventArgs
	{
		public bool Cancel { get; set; }
	}

	public enum Key
	{
		Backspace,
		Enter,
		Escape,
		Left,
		Up,
		Right,
		Down,
		Home,
		End,
		Delete
	}

	public enum PointerCursor
	{
		Default,
		None
	}

	public enum PointerType
	{
		Mouse,
		Touch
	}
}
