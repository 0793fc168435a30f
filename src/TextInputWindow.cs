/*
 * Draws the visible part of a text input's content. Arrange records position and size. Draw lays
 * the owner's text out into rows through the shared LineCache, wrapped to the window width when
 * the owner enables word wrap, and renders each row between one BeginRendering and one
 * EndRendering. Offset scrolls the content and origin places the window.
 */
namespace Uno.UI
{
    sealed class TextInputWindow
    {
        readonly TextInput _owner;
        readonly LineCache _lineCache;
        Float2 _position;
        Float2 _size;

        public TextInputWindow(TextInput owner, LineCache lineCache)
        {
            _owner = owner;
            _lineCache = lineCache;
        }

        public void Measure(Float2 availableSize, MeasureFlags flags)
        {
            // The window takes the size it is arranged to.
        }

        public void Arrange(Float2 position, Float2 size)
        {
            _position = position;
            // Each component of a negative arranged size is clamped to zero.
            _size = Math.Max(size, new Float2(0));
        }

        public void Draw(ITextRenderer renderer, Float2 textBoundsSize, Float2 offset, Float2 origin)
        {
            var fontSize = _owner.FontSize;
            var zoom = _owner.AbsoluteZoom;
            var lineHeight = renderer.GetLineHeight(fontSize);
            var lines = _lineCache.GetVisualLines(_owner.IsWordWrapEnabled, _size.X, renderer, fontSize, zoom);

            renderer.BeginRendering(fontSize, zoom, origin + _position, _size, _owner.TextColor, _owner.Text.Length);
            for (int i = 0; i < lines.Count; i++)
            {
                var line = lines[i];
                // Rows sit at index times line height plus the scroll offset, and rows wholly
                // above 0 or starting below the window are skipped. With height 20 and offset -50,
                // rows 0 and 1 (ending at -30 and -10) are skipped and row 2 is drawn.
                var y = i * lineHeight + offset.Y;
                if (y + lineHeight < 0 || y > _size.Y)
                    continue;
                // Alignment uses the text bounds width, not the window width, and the horizontal
                // scroll is added afterwards.
                var x = _lineCache.GetLineOffset(line, renderer, fontSize, zoom, _owner.TextAlignment, textBoundsSize.X) + offset.X;
                renderer.DrawLine(x, y, _lineCache.Lines[line.Line].Substring(line.Start, line.Length));
            }
            renderer.EndRendering();
        }
    }
}
