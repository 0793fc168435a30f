/*
 * Style that gives controls theme defaults when Apply is called on them. It picks an appearance by
 * control kind, sets a margin of 5 on most of those kinds, and gives text inputs and text blocks
 * the regular font, each only where the element has not set the value itself. The static colours
 * and fonts are shared; for example, White is the Button appearance's default text colour.
 */
using Uno;
using Uno.UI;
using Uno.Drawing;
using Uno.Content.Fonts;

namespace Lorsara.UIThemes.MobileBlue
{
	public class DefaultStyle : Uno.Scenes.Style
	{
		public static SolidColor Green = new SolidColor(new Float4(55, 182, 77, 255) / 255);
		public static SolidColor White = new SolidColor(new Float4(255, 255, 255, 255) / 255);
		public static SolidColor DarkGray = new SolidColor(new Float4(153, 153, 153, 255) / 255);
		public static SolidColor VeryDarkGray = new SolidColor(new Float4(50, 50, 50, 255) / 255);

		public static Font LatoRegular = new Font((FontFace)Uno.Runtime.Implementation.Internal.BundleRegistry.Get(1));
		public static Font LatoBold = new Font((FontFace)Uno.Runtime.Implementation.Internal.BundleRegistry.Get(0));

		public override void Apply(object e)
		{
			var elm = e as Control;
			if (elm != null)
			{
				// Cleared for NavigationBar and for any control kind not listed, so those get no
				// default margin.
				var hasDefaultMargin = true;
				var textInput = elm as TextInput;
				if (textInput != null)
				{
					if (!elm.HasAppearance)
						elm.Appearance = new DefaultTextInputAppearance();
					if (!elm.HasPadding)
						elm.Padding = new Float4(20);
					if (!textInput.HasFont)
						textInput.Font = LatoRegular;
				}
				else if (elm is Switch)
				{
					if (!elm.HasAppearance)
						elm.Appearance = new DefaultSwitchAppearance();
				}
				else if (elm is BackButton)
				{
					// This branch is tested ahead of the Button branch, so a BackButton that is
					// also a Button gets the back-button look.
					if (!elm.HasAppearance)
						elm.Appearance = new DefaultBackButtonAppearance();
				}
				else if (elm is Button)
				{
					if (!elm.HasAppearance)
						elm.Appearance = new DefaultButtonAppearance();
				}
				else if (elm is NavigationBar)
				{
					if (!elm.HasAppearance)
						elm.Appearance = new DefaultNavigationBarAppearance ();
					hasDefaultMargin = false;
				}
				else if (elm is Slider)
				{
					if (!elm.HasAppearance)
						elm.Appearance = new DefaultSliderAppearance();
				}
				else
					hasDefaultMargin = false;

				if (hasDefaultMargin && !elm.HasMargin)
					elm.Margin = new Float4(5);
			}
			// This check runs independently of the control branch, so any element that is a
			// TextBlock gets LatoRegular if it has no font.
			var textBlock = e as TextBlock;
			if (textBlock != null)
			{
				if (!textBlock.HasFont)
					textBlock.Font = LatoRegular;
			}
		}

	}
}
