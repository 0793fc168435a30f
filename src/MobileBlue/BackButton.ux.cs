/*
 * Builds a left-aligned back-button look in code: a dock panel holding a chevron path and a "Back"
 * text block, both drawn in the same blue. When this panel is added under a BackButton, it keeps a
 * reference to that parent and pushes the same blue onto the parent's TextColor. Removal drops the
 * reference, so later calls do nothing.
 */
using Uno;
using Uno.UI;
using Uno.Drawing;

namespace Lorsara.UIThemes.MobileBlue
{
	[Uno.Compiler.UxGenerated]
	public class DefaultBackButtonAppearance : Panel
	{
		BackButton _backButton;
		/// <summary>
		/// Dividing the channel bytes by 255 gives the same values used below, e.g. 66 / 255 =
		/// 0.2588235 for red.
		/// </summary>
		static Float4 _textColor = new Float4(66, 109, 216, 255) / 255;

		internal Uno.UI.DockPanel DockPanel1;
		internal Uno.UI.Path Path1;
		internal Uno.Drawing.Stroke Stroke1;
		internal Uno.Drawing.SolidColor SolidColor2;
		internal Uno.UI.TextBlock TextBlock1;

		public DefaultBackButtonAppearance()
		{
			InitializeUX();
		}

		void SetBackButtonProperties()
		{
			if (_backButton == null) return;
			_backButton.TextColor = _textColor;
		}

		protected override void OnAdded(Uno.Scenes.INode parent)
		{
			base.OnAdded(parent);
			// A parent that is not a BackButton gives null here, which turns the following call
			// into a no-op.
			_backButton = parent as BackButton;
			SetBackButtonProperties();
		}

		protected override void OnRemoved(Uno.Scenes.INode parent)
		{
			base.OnRemoved(parent);
			// Clearing the reference stops SetBackButtonProperties from writing to a button this
			// panel no longer belongs to.
			_backButton = null;
		}

		void InitializeUX()
		{
			this.DockPanel1 = new Uno.UI.DockPanel();
			this.Path1 = new Uno.UI.Path();
			this.Stroke1 = new Uno.Drawing.Stroke();
			this.SolidColor2 = new Uno.Drawing.SolidColor();
			this.TextBlock1 = new Uno.UI.TextBlock();
			this.HorizontalAlignment = Uno.UI.HorizontalAlignment.Left;
			this.VerticalAlignment = Uno.UI.VerticalAlignment.Center;
			this.Margin = new Uno.Float4(10, 0, 10, 0);
			this.Children.Add(this.DockPanel1);
			this.DockPanel1.HorizontalAlignment = Uno.UI.HorizontalAlignment.Left;
			this.DockPanel1.VerticalAlignment = Uno.UI.VerticalAlignment.Center;
			Uno.UI.DockPanel.SetDock(this.DockPanel1, Uno.UI.Dock.Left);
			this.DockPanel1.Children.Add(this.Path1);
			this.DockPanel1.Children.Add(this.TextBlock1);
			// Relative path commands in a 10 by 20 box: from (0,10) a line to (10,20), then a move
			// to (10,0) and a line back to (0,10). The result is two strokes meeting at the left
			// middle.
			this.Path1.Data = "m 0 10 l 10 10 m 0 -20 l -10 10";
			this.Path1.FillRule = Uno.UI.FillRule.NonZero;
			this.Path1.Width = 10F;
			this.Path1.Height = 20F;
			this.Path1.Margin = new Uno.Float4(5, 0, 2, 0);
			this.Path1.Opacity = 0.9990558F;
			Uno.UI.DockPanel.SetDock(this.Path1, Uno.UI.Dock.Left);
			this.Path1.Strokes.Add(this.Stroke1);
			this.Stroke1.Width = 1F;
			this.Stroke1.Brush = this.SolidColor2;
			this.SolidColor2.Color = new Uno.Float4(0.2588235F, 0.427451F, 0.8470588F, 1F);
			this.TextBlock1.TextColor = new Uno.Float4(0.2588235F, 0.427451F, 0.8470588F, 1F);
			this.TextBlock1.FontSize = 18F;
			this.TextBlock1.Text = "Back";
			this.TextBlock1.TextAlignment = Uno.UI.TextAlignment.Center;
			this.TextBlock1.HorizontalAlignment = Uno.UI.HorizontalAlignment.Left;
			this.TextBlock1.VerticalAlignment = Uno.UI.VerticalAlignment.Center;
			this.TextBlock1.Margin = new Uno.Float4(5, 0, 5, 0);
		}
	}
}
