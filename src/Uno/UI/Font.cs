/*
 * Wraps a font face, creates its canvas text renderer on first request and hands out that same
 * renderer on later calls.
 */
using Uno.Content.Fonts;

namespace Uno.UI
{
	public sealed class Font
	{
		readonly FontFace _fontFace;
		ITextRenderer _textRenderer;

		public Font(FontFace fontFace)
		{
			_fontFace = fontFace;
		}

		public ITextRenderer GetTextRenderer()
		{
			if (_textRenderer == null)
				_textRenderer = new CanvasTextRenderer(_fontFace);
			return _textRenderer;
		}
	}
}
