/*
 * Splits text at '\n' into paragraphs and fills each line greedily with space-separated words
 * until the renderer measures it wider than size.X, keeping the lines in Lines until the next call
 * clears them.
 */
using Uno.Collections;

namespace Uno.UI
{
	sealed class WordWrapper
	{
		readonly List<string> _lines = new List<string>();

		public IList<string> Lines
		{
			get { return _lines; }
		}

		public void WordWrap(ITextRenderer renderer, float fontSize, float absoluteZoom, Float2 size, string text)
		{
			_lines.Clear();
			if (string.IsNullOrEmpty(text))
				return;

			foreach (var paragraph in text.Split('\n'))
			{
				string line = null;
				foreach (var word in paragraph.Split(' '))
				{
					var candidate = line == null ? word : line + " " + word;
					// A line's first word is never measured, so a word wider than size.X still
					// gets a line of its own, and an empty paragraph adds an empty line.
					if (line != null && renderer.MeasureString(fontSize, absoluteZoom, candidate).X > size.X)
					{
						_lines.Add(line);
						line = word;
					}
					else
						line = candidate;
				}
				_lines.Add(line);
			}
		}
	}
}
