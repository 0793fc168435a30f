/*
 * Turns a write-only float index into one of four fixed strings, read back through Texty.
 */
using Uno;
using Uno.Designer;

namespace Zenladex
{
	public class StringSelector
	{
		string[] strings = { "Mongotronics", "Tiss", "Foo", "Bæsj" };
		int _index = 0;

		[Range(0.0f, 10.0f)]
		public float Index
		{
			// Example: 7.9 truncates to 7, then clamps to 3, the last entry.
			set { _index = Math.Clamp((int)value, 0, strings.Length - 1); }
		}

		public string Texty
		{
			get { return strings[_index]; }
		}

	}
}
