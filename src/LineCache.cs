/*
 * Text model for a text input. It stores the text as logical lines split on '\n', with at least
 * one line (possibly empty) at all times, and edits it through caret positions that each method
 * first clamps into range. Every edit calls the textChanged callback. For layout it derives visual
 * rows by word wrapping each line to a width measured with an ITextRenderer. It converts between
 * caret positions and points, where x is the alignment offset plus the measured prefix width and y
 * is the row index times line height. Vertical moves, Home and End work on these rows.
 */
using Uno.Collections;

namespace Uno.UI
{
    public sealed class LineCache
    {
        /// <summary>
        /// One row on screen: Start and Length index into logical line Line, and IsLast marks the
        /// row that ends that line, the only row whose caret may sit after its final character.
        /// </summary>
        internal struct VisualLine
        {
            public readonly int Line;
            public readonly int Start;
            public readonly int Length;
            public readonly bool IsLast;

            public VisualLine(int line, int start, int length, bool isLast)
            {
                Line = line;
                Start = start;
                Length = length;
                IsLast = isLast;
            }
        }

        readonly Action _textChanged;
        readonly List<string> _lines = new List<string>();
        bool _isMultiline;

        public LineCache(Action textChanged)
        {
            _textChanged = textChanged;
            // Starting with one empty line means Clamp and every line lookup always have a line to
            // index.
            _lines.Add(string.Empty);
        }

        public bool IsMultiline { get { return _isMultiline; } }

        public string Text
        {
            get { return string.Join("\n", _lines); }
            set
            {
                _lines.Clear();
                // Null becomes empty text; "a\nb" gives lines "a" and "b", and a trailing '\n'
                // adds one more empty line.
                _lines.AddRange((value ?? string.Empty).Split('\n'));
                OnTextChanged();
            }
        }

        internal IList<string> Lines { get { return _lines; } }

        void OnTextChanged()
        {
            if (_textChanged != null)
                _textChanged();
        }

        CaretPosition Clamp(CaretPosition pos)
        {
            // The line is clamped into 0..Count-1, then the character into 0..length, where length
            // itself is the slot after the last character.
            var line = Math.Clamp(pos.Line, 0, _lines.Count - 1);
            return new CaretPosition(line, Math.Clamp(pos.Char, 0, _lines[line].Length));
        }

        public CaretPosition InsertChar(CaretPosition pos, char c)
        {
            pos = Clamp(pos);
            _lines[pos.Line] = _lines[pos.Line].Insert(pos.Char, c.ToString());
            OnTextChanged();
            return new CaretPosition(pos.Line, pos.Char + 1);
        }

        public CaretPosition InsertNewline(CaretPosition pos)
        {
            pos = Clamp(pos);
            var line = _lines[pos.Line];
            // Splits at the caret: "hello" with the caret at 2 keeps "he" and inserts "llo" as the
            // next line, with the caret moving to (line + 1, 0).
            _lines[pos.Line] = line.Substring(0, pos.Char);
            _lines.Insert(pos.Line + 1, line.Substring(pos.Char));
            OnTextChanged();
            return new CaretPosition(pos.Line + 1, 0);
        }

        public void TryDelete(CaretPosition pos)
        {
            pos = Clamp(pos);
            var line = _lines[pos.Line];
            // Removes the character after the caret; at a line end it joins the next line onto
            // this one; at the very end of the text nothing changes and no change is signalled.
            if (pos.Char < line.Length)
                _lines[pos.Line] = line.Remove(pos.Char, 1);
            else if (pos.Line < _lines.Count - 1)
            {
                _lines[pos.Line] = line + _lines[pos.Line + 1];
                _lines.RemoveAt(pos.Line + 1);
            }
            else
                return;
            OnTextChanged();
        }

        public CaretPosition TryBackspace(CaretPosition pos)
        {
            pos = Clamp(pos);
            // At the start of the text nothing happens; otherwise it steps left and deletes
            // forward from there, so backspace at a line start joins that line to the previous
            // one.
            if (pos.Char == 0 && pos.Line == 0)
                return pos;
            var left = TryMoveLeft(pos);
            TryDelete(left);
            return left;
        }

        public CaretPosition TryMoveLeft(CaretPosition pos)
        {
            pos = Clamp(pos);
            if (pos.Char > 0)
                return new CaretPosition(pos.Line, pos.Char - 1);
            if (pos.Line > 0)
                return new CaretPosition(pos.Line - 1, _lines[pos.Line - 1].Length);
            return pos;
        }

        public CaretPosition TryMoveRight(CaretPosition pos)
        {
            pos = Clamp(pos);
            if (pos.Char < _lines[pos.Line].Length)
                return new CaretPosition(pos.Line, pos.Char + 1);
            if (pos.Line < _lines.Count - 1)
                return new CaretPosition(pos.Line + 1, 0);
            return pos;
        }

        public CaretPosition TryMoveUp(bool wordWrap, float wrapWidth, ITextRenderer renderer, float fontSize, float absoluteZoom, TextAlignment alignment, float textBoundsWidth, CaretPosition pos)
        {
            return MoveVertically(-1, wordWrap, wrapWidth, renderer, fontSize, absoluteZoom, alignment, textBoundsWidth, pos);
        }

        public CaretPosition TryMoveDown(bool wordWrap, float wrapWidth, ITextRenderer renderer, float fontSize, float absoluteZoom, TextAlignment alignment, float textBoundsWidth, CaretPosition pos)
        {
            return MoveVertically(1, wordWrap, wrapWidth, renderer, fontSize, absoluteZoom, alignment, textBoundsWidth, pos);
        }

        /// <summary>
        /// Keeps the caret's x and hit-tests the middle of the neighbouring row (index + direction
        /// + 0.5 line heights); on the first or last row it returns the clamped position unchanged.
        /// </summary>
        CaretPosition MoveVertically(int direction, bool wordWrap, float wrapWidth, ITextRenderer renderer, float fontSize, float absoluteZoom, TextAlignment alignment, float textBoundsWidth, CaretPosition pos)
        {
            var lines = GetVisualLines(wordWrap, wrapWidth, renderer, fontSize, absoluteZoom);
            var index = FindVisualLine(lines, Clamp(pos));
            if (index + direction < 0 || index + direction >= lines.Count)
                return Clamp(pos);
            var p = TextPosToBounds(wordWrap, wrapWidth, renderer, fontSize, absoluteZoom, alignment, textBoundsWidth, pos);
            var lineHeight = renderer.GetLineHeight(fontSize);
            return BoundsToTextPos(wordWrap, wrapWidth, renderer, fontSize, absoluteZoom, alignment, textBoundsWidth, new Float2(p.X, (index + direction + 0.5f) * lineHeight));
        }

        public CaretPosition Home(bool wordWrap, float wrapWidth, ITextRenderer renderer, float fontSize, float absoluteZoom, CaretPosition pos)
        {
            var lines = GetVisualLines(wordWrap, wrapWidth, renderer, fontSize, absoluteZoom);
            // Goes to the start of the caret's visual row, which under wrapping may sit inside the
            // logical line.
            var line = lines[FindVisualLine(lines, Clamp(pos))];
            return new CaretPosition(line.Line, line.Start);
        }

        public CaretPosition End(bool wordWrap, float wrapWidth, ITextRenderer renderer, float fontSize, float absoluteZoom, CaretPosition pos)
        {
            var lines = GetVisualLines(wordWrap, wrapWidth, renderer, fontSize, absoluteZoom);
            var line = lines[FindVisualLine(lines, Clamp(pos))];
            // On a wrapped row End stops before the row's last character so the caret stays in
            // that row; on a line's last row it goes after the final character.
            return new CaretPosition(line.Line, LastCaretChar(line));
        }

        public Float2 GetBoundsSize(ITextRenderer renderer, float fontSize, float absoluteZoom)
        {
            float width = 0;
            foreach (var line in _lines)
                width = Math.Max(width, renderer.MeasureString(fontSize, absoluteZoom, line).X);
            // Width is the widest logical line, unwrapped; height is the line count times the
            // height of an empty string, so 3 lines at 20 give 60.
            return new Float2(width, _lines.Count * renderer.MeasureString(fontSize, absoluteZoom, string.Empty).Y);
        }

        public Float2 TextPosToBounds(bool wordWrap, float wrapWidth, ITextRenderer renderer, float fontSize, float absoluteZoom, TextAlignment alignment, float textBoundsWidth, CaretPosition pos)
        {
            pos = Clamp(pos);
            var lines = GetVisualLines(wordWrap, wrapWidth, renderer, fontSize, absoluteZoom);
            var index = FindVisualLine(lines, pos);
            var line = lines[index];
            var text = _lines[line.Line];
            var x = GetLineOffset(line, renderer, fontSize, absoluteZoom, alignment, textBoundsWidth)
                + Width(renderer, fontSize, absoluteZoom, text.Substring(line.Start, pos.Char - line.Start));
            return new Float2(x, index * renderer.GetLineHeight(fontSize));
        }

        public CaretPosition BoundsToTextPos(bool wordWrap, float wrapWidth, ITextRenderer renderer, float fontSize, float absoluteZoom, TextAlignment alignment, float textBoundsWidth, Float2 p)
        {
            var lines = GetVisualLines(wordWrap, wrapWidth, renderer, fontSize, absoluteZoom);
            // The row is floor(y / lineHeight), clamped, so points above or below the text hit the
            // first or last row; y = 45 with height 20 gives row 2.
            var index = Math.Clamp((int)Math.Floor(p.Y / renderer.GetLineHeight(fontSize)), 0, lines.Count - 1);
            var line = lines[index];
            var text = _lines[line.Line];
            var x = p.X - GetLineOffset(line, renderer, fontSize, absoluteZoom, alignment, textBoundsWidth);

            // Measures the prefix for every caret slot in the row and keeps the slot nearest to x;
            // on a tie the earlier slot wins.
            var best = line.Start;
            var bestDistance = Math.Abs(x);
            for (int c = line.Start + 1; c <= LastCaretChar(line); c++)
            {
                var distance = Math.Abs(x - Width(renderer, fontSize, absoluteZoom, text.Substring(line.Start, c - line.Start)));
                if (distance < bestDistance)
                {
                    best = c;
                    bestDistance = distance;
                }
            }
            return new CaretPosition(line.Line, best);
        }

        internal List<VisualLine> GetVisualLines(bool wordWrap, float wrapWidth, ITextRenderer renderer, float fontSize, float absoluteZoom)
        {
            var result = new List<VisualLine>();
            for (int l = 0; l < _lines.Count; l++)
            {
                var text = _lines[l];
                var start = 0;
                // Without wrapping, or for an empty line, each logical line becomes exactly one
                // row; otherwise rows are cut off until the rest fits.
                while (wordWrap && start < text.Length)
                {
                    var end = WrapEnd(text, start, wrapWidth, renderer, fontSize, absoluteZoom);
                    // Once the remaining text fits, it becomes the final row, added after the loop
                    // with IsLast set.
                    if (end >= text.Length)
                        break;
                    result.Add(new VisualLine(l, start, end - start, false));
                    start = end;
                }
                result.Add(new VisualLine(l, start, text.Length - start, true));
            }
            return result;
        }

        int WrapEnd(string text, int start, float wrapWidth, ITextRenderer renderer, float fontSize, float absoluteZoom)
        {
            // Grows the row word by word, each word keeping its trailing space, while the text
            // without trailing spaces fits wrapWidth. The first word is always taken even when too
            // wide, so each row advances. For "aa bb cc" where only "aa bb" fits, the first row is
            // "aa bb " (length 6).
            var end = start;
            while (end < text.Length)
            {
                var next = text.IndexOf(' ', end);
                next = next < 0 ? text.Length : next + 1;
                if (end > start && Width(renderer, fontSize, absoluteZoom, text.Substring(start, next - start).TrimEnd(' ')) > wrapWidth)
                    break;
                end = next;
            }
            return end;
        }

        internal float GetLineOffset(VisualLine line, ITextRenderer renderer, float fontSize, float absoluteZoom, TextAlignment alignment, float textBoundsWidth)
        {
            // Left alignment gets no offset, centre gets half the free width and any other
            // alignment all of it: bounds 100 and a row of 60 give 20 centred and 40 otherwise.
            if (alignment == TextAlignment.Left)
                return 0;
            var width = Width(renderer, fontSize, absoluteZoom, _lines[line.Line].Substring(line.Start, line.Length));
            if (alignment == TextAlignment.Center)
                return (textBoundsWidth - width) / 2;
            return textBoundsWidth - width;
        }

        static float Width(ITextRenderer renderer, float fontSize, float absoluteZoom, string s)
        {
            // Dividing by absoluteZoom gives widths in unzoomed units.
            return renderer.MeasureString(fontSize, absoluteZoom, s).X / absoluteZoom;
        }

        static int LastCaretChar(VisualLine line)
        {
            // A last or empty row offers slots Start..Start+Length; other rows stop one short, so
            // the wrap point belongs to the next row.
            return line.IsLast || line.Length == 0 ? line.Start + line.Length : line.Start + line.Length - 1;
        }

        static int FindVisualLine(List<VisualLine> lines, CaretPosition pos)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                var line = lines[i];
                if (line.Line == pos.Line && pos.Char >= line.Start && pos.Char <= LastCaretChar(line))
                    return i;
            }
            // A position matching no row falls back to the last row.
            return lines.Count - 1;
        }
    }
}
