/*
 * A focusable text-editing control that stores its text in a LineCache and draws it through a
 * TextInputWindow that scrolls over the laid-out text. Pointer input places the caret through
 * LineCache.BoundsToTextPos, while typed characters and edit keys change the text and the caret
 * through the LineCache. After every caret change the view offset _windowPos is moved so that the
 * caret rectangle stays visible. Drawing offsets the text by that same position, and the control
 * keeps invalidating its visual while focused so that the caret blink animates. Most style
 * properties pair a value with a has-flag, and the getter falls back to a default while the flag
 * is clear.
 */
using Uno;
using Uno.Collections;
using Uno.Graphics;
using Uno.Platform;
using Uno.Scenes;
using Pointer = Uno.Scenes.Pointer;

namespace Uno.UI
{
    [Designer.Spawnable]
    public sealed class TextInput : Control
    {
        /// <summary>
        /// Reports the line cache's setting; the control has no setter for it.
        /// </summary>
        [Designer.Group("Common"), Designer.DesignerName("Is multiline")]
        public bool IsMultiline { get { return _lineCache.IsMultiline; } }

        bool _isWordWrapEnabled;

        [Designer.Group("Common"), Designer.DesignerName("Is word wrap enabled")]
        public bool IsWordWrapEnabled { get { return _isWordWrapEnabled; } }

        TextAlignment _textAlignment;

        [Designer.Group("Common"), Designer.DesignerName("Text alignment")]
        public TextAlignment TextAlignment
        {
            get { return _textAlignment; }
            set
            {
                _textAlignment = value;
                OnTextAlignmentChanged();
            }
        }

        protected void OnTextAlignmentChanged()
        {
            this.InvalidateVisual();
        }

        /// <summary>
        /// Opaque black, returned by TextColor until a color is set explicitly.
        /// </summary>
        static Float4 _defaultTextColor = new Float4(0.0f, 0.0f, 0.0f, 1.0f);

        public static Float4 DefaultTextColor { get { return _defaultTextColor; } }

        Float4 _textColor;
        bool _hasTextColor;

        [Designer.Group("Font", 1), Designer.DesignerName("Text color"), Designer.Color]
        public Float4 TextColor
        {
            get
            {
                if (_hasTextColor)
                    return _textColor;
                else
                    return DefaultTextColor;
            }

            // The early return skips only a repeat of an explicitly set value, so the first
            // assignment always fires OnTextColorChanged, even when it equals the default.
            set
            {
                if (_hasTextColor && _textColor == value)
                    return;

                _textColor = value;
                _hasTextColor = true;

                OnTextColorChanged();
            }
        }

        [Designer.Hide]
        public bool HasTextColor { get { return _hasTextColor; } }

        protected void OnTextColorChanged()
        {
            InvalidateVisualRecursively();
        }

        [Designer.Group("Common")]
        public string Text
        {
            get { return _lineCache.Text; }
            // The line cache was given OnTextChanged in the constructor, so the layout and visual
            // invalidation after a change goes through that callback rather than this setter.
            set
            {
                if (_hasText && _lineCache.Text == value)
                    return;

                _lineCache.Text = value;
                _hasText = true;
            }
        }
        bool _hasText;

        protected void OnTextChanged()
        {
            this.InvalidateLayout();
            this.InvalidateVisual();
            OnRenderBoundsChanged();
        }

        Font _font;
        bool _hasFont;

        [Designer.Group("Font"), Designer.Content]
        public Font Font
        {
            // Unlike the other styled properties, this returns the field whether or not _hasFont
            // is set, so it can be null.
            get
            {
                return _font;
            }

            set
            {
                if (_hasFont && _font == value)
                    return;

                _font = value;
                _hasFont = true;

                OnFontChanged();
            }
        }

        [Designer.Hide]
        public bool HasFont { get { return _hasFont; } }

        protected void OnFontChanged()
        {
            InvalidateLayoutRecursively();
            InvalidateVisualRecursively();
            OnRenderBoundsChanged();
        }

        float _fontSize;
        bool _hasFontSize;

        [Designer.Group("Font"), Designer.DesignerName("Font size")]
        public float FontSize
        {
            // Falls back to TextBlock.DefaultFontSize until a size is assigned.
            get
            {
                if (_hasFontSize)
                    return _fontSize;
                else
                    return TextBlock.DefaultFontSize;
            }

            set
            {
                if (_hasFontSize && _fontSize == value)
                    return;

                _fontSize = value;
                _hasFontSize = true;

                OnFontSizeChanged();
            }
        }

        protected void OnFontSizeChanged()
        {
            InvalidateLayoutRecursively();
            InvalidateVisualRecursively();
        }

        [Designer.Advanced, Designer.Group("Common"), Designer.DesignerName("Auto bring into view")]
        bool _AutoBringIntoView;

        [Designer.Advanced, Designer.Group("Common"), Designer.DesignerName("Auto bring into view")]
        public bool AutoBringIntoView { get { return _AutoBringIntoView; } }

        bool _hasCaretColor;
        Float3 _caretColor = new Float3(0.0f);

        [Designer.Group("Common"), Designer.DesignerName("Caret color"), Designer.Color]
        public Float3 CaretColor
        {
            // Returns the field directly; reset puts it back to black rather than relying on the
            // has-flag.
            get { return _caretColor; }
            set
            {
                if (_hasCaretColor && _caretColor == value)
                    return;

                _caretColor = value;
                _hasCaretColor = true;

                OnCaretColorChanged();
            }
        }

        protected void OnCaretColorChanged()
        {
            this.InvalidateVisual();
        }

        public TextInput()
        {
            // The line cache must exist before the window, because the window is built over it.
            _lineCache = new LineCache(OnTextChanged);
            _textInputWindow = new TextInputWindow(this, _lineCache);
        }

        public void ResetTextColor()
        {
            // Each Reset method clears the explicit value and its flag, raises the matching change
            // handler, and then calls ApplyStyle.
            this._hasTextColor = false; OnTextColorChanged(); this.ApplyStyle();
        }

        public void ResetText()
        {
            this._lineCache.Text = null; this._hasText = false; OnTextChanged(); this.ApplyStyle();
        }

        public void ResetFont()
        {
            this._hasFont = false; OnFontChanged(); this.ApplyStyle();
        }

        public void ResetFontSize()
        {
            this._hasFontSize = false; OnFontSizeChanged(); this.ApplyStyle();
        }

        public void ResetCaretColor()
        {
            this._caretColor = new Float3(0.0f); this._hasCaretColor = false; OnCaretColorChanged(); this.ApplyStyle();
        }

        protected override Float2 MeasureOverride(Float2 availableSize, MeasureFlags flags)
        {
            // Returning a zero size when there is no font keeps layout from reaching
            // GetTextBoundsSize, which dereferences Font.
            if (this.Font == null)
                return new Float2(0.0f);

            // The text bounds come in zoomed pixels, so they are divided by AbsoluteZoom, rounded
            // up and padded by one; for example 99.2 at zoom 2 gives 49.6, then 50, then 51.
            var size = Math.Ceil(GetTextBoundsSize() / AbsoluteZoom) + 1.0f;
            // Unless the minimum horizontal size is requested, the control takes the full
            // available width.
            if ((flags & MeasureFlags.UseMinimumHorizontal) != MeasureFlags.UseMinimumHorizontal)
                size.X = availableSize.X;

            _textInputWindow.Measure(size, MeasureFlags.Fill);

            return ApplyMinSize(availableSize, size, flags);
        }

        protected override Float2 ArrangeOverride(Float2 size)
        {
            // The window sits inside the padding: offset by the left and top padding, and shrunk
            // by the padding on all four sides.
            _textInputWindow.Arrange(new Float2(this.Padding.X, this.Padding.Y), size - new Float2(this.Padding.X, this.Padding.Y) - new Float2(this.Padding.Z, this.Padding.W));
            return base.ArrangeOverride(size);
        }

        private Font GetFontOrThrow()
        {
            // Any path that needs a text renderer (drawing, caret placement, key handling) fails
            // here when no font is set.
            if (this.Font == null)
                throw new System.Exception("Font property was not set. Did you provide a custom style with no font?");

            return this.Font;
        }

        ITextRenderer GetTextRenderer()
        {
            return GetFontOrThrow().GetTextRenderer();
        }

        protected override void OnDraw(Float2 origin)
        {
            base.OnDraw(origin);

            var renderer = GetTextRenderer();

            var wrapWidth = GetWindowSize().X;
            var textBoundsSize = GetClampedTextBoundsSize();
            var textBoundsWidth = textBoundsSize.X;

            // The view is recomputed before drawing, so a changed size or text cannot leave the
            // caret outside the window.
            BringCaretIntoView(renderer, wrapWidth, textBoundsWidth);

            if (!string.IsNullOrEmpty(Text))
                _textInputWindow.Draw(renderer, textBoundsSize, -_windowPos, origin);

            if (IsFocused)
            {
                // The caret is drawn after the text so it appears on top.
                DrawCaret(renderer, wrapWidth, textBoundsWidth, origin);

                //invalidate to draw the caret
                InvalidateVisual();
            }
        }

        void DrawCaret(ITextRenderer renderer, float wrapWidth, float textBoundsWidth, Float2 origin)
        {
            var caretRect = GetCaretRect(renderer, wrapWidth, textBoundsWidth);
            var caretPos = origin + TextBoundsToControl(caretRect.Position);

            // A cosine wave with a period of one FrameTime unit: at the reset moment cos(0) maps
            // to 1 (fully opaque), and half a period later cos(pi) maps to 0.
            float blinkFactor = Math.Cos((float)(Uno.Application.Current.FrameTime - _caretBlinkTime) * 2 * (float)Math.PI) * 0.5f + 0.5f;
            // The power curve keeps the caret near full opacity for longer; for example 0.5
            // becomes 1 - 0.5^4.3, about 0.95.
            blinkFactor = 1.0f - Math.Pow(1.0f - blinkFactor, 4.3f);

            RoundedRectangle.Draw(caretPos, new Float2(1, caretRect.Size.Y), new Float4(CaretColor, blinkFactor), 1.0f);
        }

        Rect GetClampedTextBoundsRect()
        {
            return new Rect(new Float2(0.0f), GetClampedTextBoundsSize());
        }

        Float2 GetClampedTextBoundsSize()
        {
            // Each axis is at least the window size, so the window always fits inside the bounds
            // that BringCaretIntoView clamps against, even for short text.
            return Math.Max(GetTextBoundsSize(), GetWindowSize());
        }

        Float2 GetTextBoundsSize()
        {
            return _lineCache.GetBoundsSize(Font.GetTextRenderer(), FontSize, AbsoluteZoom);
        }

        readonly TextInputWindow _textInputWindow;

        Float2 _windowPos;
        void ResetWindowPosition() { _windowPos = new Float2(0); }

        Float2 GetWindowSize()
        {
            // Inner size after subtracting padding, clamped at zero; for example ActualSize 100x30
            // with padding (5,2,5,2) gives 90x26.
            return new Float2(Math.Max(this.ActualSize.X - (this.Padding.X + this.Padding.Z), 0),
                              Math.Max(this.ActualSize.Y - (this.Padding.Y + this.Padding.W), 0));
        }

        Rect GetWindowRect()
        {
            return new Rect(_windowPos, GetWindowSize());
        }

        readonly LineCache _lineCache;

        CaretPosition _caretPosition;

        double _caretBlinkTime;

        void ResetCaretBlink() { _caretBlinkTime = Application.Current.FrameTime; }

        void SetCaretPos(Float2 p)
        {
            var renderer = GetTextRenderer();

            var wrapWidth = GetWindowSize().X;

            var textBoundsWidth = GetClampedTextBoundsSize().X;

            // Converts the control-space point into text-bounds space (removing the padding and
            // adding the scroll) before asking the line cache for the nearest text position.
            _caretPosition = _lineCache.BoundsToTextPos(IsWordWrapEnabled, wrapWidth, renderer, FontSize, AbsoluteZoom, TextAlignment, textBoundsWidth, ControlToTextBounds(p));

            BringCaretIntoView(renderer, wrapWidth, textBoundsWidth);

            ResetCaretBlink();
        }

        Rect GetCaretRect(ITextRenderer renderer, float wrapWidth, float textBoundsWidth)
        {
            var posBounds = _lineCache.TextPosToBounds(IsWordWrapEnabled, wrapWidth, renderer, FontSize, AbsoluteZoom, TextAlignment, textBoundsWidth, _caretPosition);

            // The rectangle is 2 units wide for scrolling purposes, although DrawCaret paints it
            // only 1 unit wide.
            var caretWidth = 2.0f;
            var caretHeight = renderer.GetLineHeight(FontSize);

            return new Rect(posBounds, new Float2(caretWidth, caretHeight));
        }

        void BringCaretIntoView(ITextRenderer renderer, float wrapWidth, float textBoundsWidth)
        {
            var windowRect = GetWindowRect();
            var caretRect = GetCaretRect(renderer, wrapWidth, textBoundsWidth);
            var textBoundsRect = GetClampedTextBoundsRect();

            // First the window is shifted just enough to contain the caret, then it is pushed back
            // inside the text bounds so it never scrolls past the text's edge.
            var windowRectMoved = RectHelpers.MoveRectToContainRect(windowRect, caretRect);
            var windowRectNew = RectHelpers.MoveRectInsideRect(windowRectMoved, textBoundsRect);

            _windowPos = windowRectNew.Position;
        }

        // Coordinate space transformations, for use with mouse input

        Float2 ControlToWindow(Float2 p)
        {
            // Control space includes the padding; window space starts at the padding's top-left
            // corner.
            return p - new Float2(this.Padding.X, this.Padding.Y);
        }

        Float2 WindowToControl(Float2 p)
        {
            return p + new Float2(this.Padding.X, this.Padding.Y);
        }

        Float2 WindowToTextBounds(Float2 p)
        {
            // _windowPos is the scroll offset, so adding it turns a visible point into a
            // text-bounds point.
            return p + _windowPos;
        }

        Float2 TextBoundsToWindow(Float2 p)
        {
            return p - _windowPos;
        }


        Float2 ControlToTextBounds(Float2 p)
        {
            // For example, with padding left 5 and top 2 and _windowPos (40,0), control point
            // (10,10) becomes window point (5,8) and text point (45,8).
            return WindowToTextBounds(ControlToWindow(p));
        }

        Float2 TextBoundsToControl(Float2 p)
        {
            return WindowToControl(TextBoundsToWindow(p));
        }

        protected override void OnGotFocus(GotFocusArgs args)
        {
            base.OnGotFocus(args);

            // Starts platform text entry, which is what delivers characters to OnTextInput.
            Application.Current.Window.BeginTextInput();

            this.InvalidateLayout();
            this.InvalidateVisual();

            if (AutoBringIntoView)
                Timer.Wait(0.3f, BringIntoView);
        }

        protected override void OnLostFocus(LostFocusArgs args)
        {
            base.OnLostFocus(args);

            Application.Current.Window.EndTextInput();

            // Unfocusing scrolls the view back to the text's origin.
            ResetWindowPosition();

            this.InvalidateVisual();
            this.InvalidateLayout();
        }

        protected override void OnPointerUp(Uno.Scenes.PointerUpArgs c)
        {
            // Releases the capture taken in OnPointerDown, which also ended the caret dragging in
            // OnPointerMove.
            if (c.IsPointerCaptured)
            {
                c.ReleasePointer();
                c.IsHandled = true;
            }

            base.OnPointerUp(c);
        }

        protected override void OnPointerDown(Uno.Scenes.PointerDownArgs c)
        {
            // A focused control places the caret on any pointer type; an unfocused one does so
            // only for a mouse, placing the caret before taking focus.
            if (IsFocused)
            {
                c.CapturePointer();
                SetCaretPos(FromAbsolute(c.PointCoord));

                ResetCaretBlink();

                c.IsHandled = true;
            }
            else if (c.PointerType == Uno.Platform.PointerType.Mouse)
            {
                c.CapturePointer();
                SetCaretPos(FromAbsolute(c.PointCoord));

                ResetCaretBlink();

                Focus();
                c.IsHandled = true;
            }
            base.OnPointerDown(c);
        }

        protected override void OnPointerTapped(PointerTappedArgs c)
        {
            if (c.PointerType != PointerType.Mouse) {
                // Non-mouse pointers gain focus on tap rather than on press, so pressing alone
                // does not place the caret.
                Focus();
            }
            base.OnPointerTapped(c);
        }

        protected override void OnPointerMove(PointerMoveArgs c)
        {
            if (IsFocused && c.IsPointerCaptured)
            {
                // Dragging with a captured pointer moves the caret; CancelManipulation stops any
                // other manipulation from acting on the same drag.
                SetCaretPos(FromAbsolute(c.PointCoord));
                c.IsHandled = true;
                CancelManipulation();
            }

            base.OnPointerMove(c);
        }

        protected override void OnTextInput(TextInputArgs c)
        {
            var text = c.Text;

            for (int i = 0, n = text.Length; i < n; ++i)
            {
                var ch = text[i];

                // Line breaks from text input are dropped; a newline can only come from the Enter
                // key in OnKeyDown.
                if (ch == '\n' || ch == '\r')
                    continue;

                // Other control characters below the space character are dropped as well.
                if (ch < ' ')
                    continue;

                _caretPosition = _lineCache.InsertChar(_caretPosition, ch);

                // The view is refreshed after each inserted character, because the text bounds
                // change with every insertion.
                var renderer = GetTextRenderer();
                var wrapWidth = GetWindowSize().X;
                var textBoundsWidth = GetClampedTextBoundsSize().X;

                BringCaretIntoView(renderer, wrapWidth, textBoundsWidth);

                ResetCaretBlink();
            }
        }

        protected override void OnKeyDown(KeyDownArgs args)
        {
            var handled = true;

            // Fetched before the switch, so even unhandled keys throw when no font is set.
            var renderer = GetTextRenderer();

            var wrapWidth = GetWindowSize().X;
            var textBoundsWidth = GetClampedTextBoundsSize().X;

            switch (args.Key)
            {
                case Key.Enter:
                    // In single-line mode Enter inserts nothing but still counts as handled.
                    if (IsMultiline)
                        _caretPosition = _lineCache.InsertNewline(_caretPosition);
                    break;

                case Key.Delete:
                    // Delete removes text after the caret, so the caret position is kept.
                    _lineCache.TryDelete(_caretPosition);
                    break;

                case Key.Backspace:
                    _caretPosition = _lineCache.TryBackspace(_caretPosition);
                    break;

                case Key.Left:
                    _caretPosition = _lineCache.TryMoveLeft(_caretPosition);
                    break;

                case Key.Right:
                    _caretPosition = _lineCache.TryMoveRight(_caretPosition);
                    break;

                case Key.Up:
                    // Vertical moves need the full layout parameters because the target depends on
                    // wrapped lines and alignment.
                    _caretPosition = _lineCache.TryMoveUp(IsWordWrapEnabled, wrapWidth, renderer, FontSize, AbsoluteZoom, TextAlignment, textBoundsWidth, _caretPosition);
                    break;

                case Key.Down:
                    _caretPosition = _lineCache.TryMoveDown(IsWordWrapEnabled, wrapWidth, renderer, FontSize, AbsoluteZoom, TextAlignment, textBoundsWidth, _caretPosition);
                    break;

                case Key.Home:
                    // Home and End take no alignment or bounds width, unlike Up and Down.
                    _caretPosition = _lineCache.Home(IsWordWrapEnabled, wrapWidth, renderer, FontSize, AbsoluteZoom, _caretPosition);
                    break;

                case Key.End:
                    _caretPosition = _lineCache.End(IsWordWrapEnabled, wrapWidth, renderer, FontSize, AbsoluteZoom, _caretPosition);
                    break;

                default:
                    handled = false;
                    break;
            }

            if (handled)
            {
                // Resetting the blink shows the caret fully opaque right after each handled key.
                ResetCaretBlink();
                args.IsHandled = true;
            }

            base.OnKeyDown(args);
        }
    }
}
