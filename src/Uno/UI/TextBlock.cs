/*
 * Displays text with optional wrapping and alignment. The Font, FontSize and TextColor setters
 * record a value plus a "has" flag, and their Reset methods clear that flag and reapply the style.
 * Every property change calls a hook that invalidates layout, visuals or render bounds.
 * MeasureOverride wraps the text at the pixel width and sums the line heights. It also stores the
 * wrapped lines, which OnDraw later draws, so drawing relies on an earlier measure.
 */
using Uno.Text;
using Uno.Designer;
using Uno.Collections;

namespace Uno.UI
{
	[Spawnable]
	public class TextBlock : Element
	{
		static readonly Float4 _defaultTextColor = new Float4(0, 0, 0, 1);
		public static Float4 DefaultTextColor
		{
			get { return _defaultTextColor; }
		}

		Float4 _textColor;
		bool _hasTextColor;
		[Color]
		[DesignerName("Text color"), Group("Font", 1)]
		public virtual Float4 TextColor
		{
			// While no colour has been set, this returns the default opaque black.
			get { return _hasTextColor ? _textColor : DefaultTextColor; }
			set
			{
				// The first assignment always fires, even when it equals the default, because the
				// flag is still false.
				if (_hasTextColor && _textColor == value)
					return;

				_textColor = value;
				_hasTextColor = true;
				OnTextColorChanged();
			}
		}
		[Hide]
		public bool HasTextColor
		{
			get { return _hasTextColor; }
		}


		Font _font; bool _hasFont;
		[Group("Font", 0), Content]
		public Font Font
		{
			get { return _font; }
			set
			{
				if (_hasFont && _font == value)
					return;

				_font = value;
				_hasFont = true;
				OnFontChanged();
			}
		}
		[Hide]
		public bool HasFont
		{
			get { return _hasFont; }
		}


		static float _defaultFontSize = 16;
		public static float DefaultFontSize
		{
			get { return _defaultFontSize; }
		}
		float _fontSize; bool _hasFontSize;
		[Group("Font", 0), DesignerName("Font size")]
		public float FontSize
		{
			get { return _hasFontSize ? _fontSize : DefaultFontSize; }
			set
			{
				if (_hasFontSize && _fontSize == value)
					return;

				_fontSize = value;
				_hasFontSize = true;
				OnFontSizeChanged();
			}
		}
		string _text; bool _hasText;
		[Group("Common", 0)]
		public string Text
		{
			get { return _text; }
			set
			{
				if (_text != value)
				{
					_text = value;
					_hasText = true;
					OnTextChanged();
				}
			}
		}


		TextAlignment _textAlignment;
		bool _hasTextAlignment;
		[Group("Common", 0), DesignerName("Text alignment")]
		public TextAlignment TextAlignment
		{
			get { return _textAlignment; }
			set
			{
				// Assigning the current value changes nothing, not even the has-flag.
				if (_textAlignment != value)
				{
					_textAlignment = value;
					_hasTextAlignment = true;
					OnTextAlignmentChanged();
				}
			}
		}

		bool _isTextWrapEnabled;
		bool _hasIsTextWrapEnabled;
		[Group("Common", 0), DesignerName("Text wrap")]
		public bool IsTextWrapEnabled
		{
			get { return _isTextWrapEnabled; }
			set
			{
				if (_isTextWrapEnabled != value)
				{
					_isTextWrapEnabled = value;
					_hasIsTextWrapEnabled = true;
					OnIsTextWrapEnabledChanged();
				}
			}
		}

		readonly WordWrapper _wordWrapper;
		internal IList<string> WrappedLines
		{
			get { return _wordWrapper.Lines; }
		}

		public TextBlock()
		{
			// Wrapping is on by default, and ClipToBounds hides any text that overflows.
			_isTextWrapEnabled = true;
			_wordWrapper = new WordWrapper();
			ClipToBounds = true;
		}


		protected virtual void OnTextColorChanged() { InvalidateVisualRecursively(); }
		public virtual void ResetTextColor()
		{
			_hasTextColor = false;
			OnTextColorChanged();
			// The flag is cleared and the hook runs before ApplyStyle.
			ApplyStyle();
		}
		protected virtual void OnFontChanged()
		{
			InvalidateLayoutRecursively();
			InvalidateVisualRecursively();
			OnRenderBoundsChanged();
		}
		public virtual void ResetFont()
		{
			_hasFont = false;
			OnFontChanged();
			ApplyStyle();
		}
		protected virtual void OnFontSizeChanged()
		{
			InvalidateLayoutRecursively();
			InvalidateVisualRecursively();
			OnRenderBoundsChanged();
		}
		public virtual void ResetFontSize()
		{
			_hasFontSize = false;
			OnFontSizeChanged();
			ApplyStyle();
		}
		internal Font GetFontOrThrow()
		{
			if (Font == null)
				throw new System.Exception("Font property was not set. Did you provide a custom style with no font?");
			return Font;
		}

		protected virtual void OnTextChanged()
		{
			InvalidateLayout();
			InvalidateVisual();
			OnRenderBoundsChanged();
		}
		public virtual void ResetText()
		{
			_text = null;
			_hasText = false;
			OnTextChanged();
			ApplyStyle();
		}
		protected virtual void OnTextAlignmentChanged()
		{
			InvalidateVisual();
		}
		protected virtual void OnIsTextWrapEnabledChanged()
		{
			InvalidateVisual();
			InvalidateLayout();
		}
		public virtual void ResetIsTextWrapEnabled()
		{
			_isTextWrapEnabled = true;
			_hasIsTextWrapEnabled = false;
			OnIsTextWrapEnabledChanged();
			ApplyStyle();
		}

		protected override Float2 MeasureOverride(Float2 availableSize, MeasureFlags flags)
		{
			var text = Text ?? string.Empty;

			// Without a font the size is zero instead of an exception, so GetFontOrThrow below
			// always finds a font.
			if (Font == null)
				return new Float2(0);

			var textRender = GetFontOrThrow().GetTextRenderer();

			float maxWidth = 0;
			float totalHeight = 0;

			if (IsTextWrapEnabled)
			{
				Float2 constrainedSize = availableSize;
				// When the minimum width is requested and the available width is under 1, the wrap
				// width becomes the text's own unwrapped measure.
				if ((flags & MeasureFlags.UseMinimumHorizontal) == MeasureFlags.UseMinimumHorizontal && constrainedSize.X < 1)
				{
					constrainedSize = Math.Ceil(textRender.MeasureString(FontSize, AbsoluteZoom, text));
				}

				// Wrapping works in pixels, so the constraint is multiplied by AbsoluteZoom.
				_wordWrapper.WordWrap(textRender, FontSize, AbsoluteZoom, Math.Ceil(constrainedSize * AbsoluteZoom), Text);
				if (WrappedLines.Count > 0)
				{
					foreach (var line in WrappedLines)
					{
						var s = Math.Ceil(textRender.MeasureString(FontSize, AbsoluteZoom, line));
						maxWidth = Math.Max(maxWidth, s.X);
						totalHeight += s.Y;
					}
				}
				else 
				{
					// With no wrapped lines, the height of one empty line is still reserved.
					totalHeight += Math.Ceil(textRender.MeasureString(FontSize, AbsoluteZoom, "")).Y;
				}
			}
			else
			{
				var s = Math.Ceil(textRender.MeasureString(FontSize, AbsoluteZoom, text));
				maxWidth = s.X;
				totalHeight = s.Y;
			}

			// The pixel size is converted back to points, rounded up, and padded by 1. For
			// example, 101 px at zoom 2 gives 50.5, which rounds to 51 and becomes 52.
			var textSize = Math.Ceil(new Float2(maxWidth, totalHeight) / AbsoluteZoom) + 1;

			_textSize = textSize;

			if((flags & MeasureFlags.UseMinimumHorizontal) != MeasureFlags.UseMinimumHorizontal)
			{
				// Outside minimum-width measuring, the width takes all the available space, which
				// gives DrawLine room to align.
				textSize.X = availableSize.X;
			}

			return ApplyMinSize(availableSize, textSize, flags);
		}


		private Float2 _textSize;

		protected override void OnDraw(Float2 origin)
		{
			var textRender = GetFontOrThrow().GetTextRenderer();
			var actualText = Text;
			// An empty or null text, or a missing font face, draws nothing.
			if (textRender.FontFace == null || actualText == null || actualText.Length == 0)
				return;

			textRender.BeginRendering(FontSize, AbsoluteZoom, origin, ActualSize, TextColor, actualText.Length);

			// These are the lines from the last MeasureOverride.
			var lines = WrappedLines;
			var padding = Padding;

			if (IsTextWrapEnabled)
			{
				float lineSpacing = 0;
				foreach (var line in lines)
				{
					var s = DrawLine(textRender, padding.X, padding.Y + lineSpacing, line);
					// The line height comes back in pixels, so it is converted to points before
					// advancing y.
					lineSpacing += s.Y / AbsoluteZoom;
				}
			}
			else
			{
				DrawLine(textRender, padding.X, padding.Y, actualText);
			}


			textRender.EndRendering();
		}

		Float2 DrawLine(ITextRenderer renderer, float x, float y, string line)
		{
			var s = Math.Ceil(renderer.MeasureString(FontSize, AbsoluteZoom, line));

			float lineOffsetX = 0;

			var alignment = TextAlignment;

			// A centred line is offset by half of the free width. With ActualSize.X = 200 and a
			// 120 px line at zoom 2, the line is 60 points wide, so the offset is 70.
			if (alignment == TextAlignment.Center)
				lineOffsetX = (ActualSize.X - (s.X / AbsoluteZoom)) / 2;
			if (alignment == TextAlignment.Right)
				lineOffsetX = ActualSize.X - (s.X / AbsoluteZoom);

			renderer.DrawLine(x + lineOffsetX, y, line);

			// Returns the pixel size, which callers divide by AbsoluteZoom.
			return s;
		}
	}
}
