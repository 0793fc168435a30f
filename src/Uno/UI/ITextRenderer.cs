/*
 * Contract that the text code uses to measure strings and line heights and to draw text line by
 * line between BeginRendering and EndRendering.
 */
using Uno.Content.Fonts;

namespace Uno.UI
{
	public interface ITextRenderer
	{
		FontFace FontFace { get; }
		float GetLineHeight(float fontSize);
		Float2 MeasureString(float fontSize, float absoluteZoom, string s);
		void BeginRendering(float fontSize, float absoluteZoom, Float2 origin, Float2 size, Float4 color, int maxTextLength);
		void DrawLine(float x, float y, string line);
		void EndRendering();
	}
}
