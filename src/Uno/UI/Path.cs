/*
 * A shape whose geometry is either set directly or parsed from a path string, then handed to the
 * renderer together with an odd or non-zero winding rule.
 */
using Uno.Drawing;
using Uno.Collections;
using Uno.Designer;
using Uno.Scenes;

namespace Uno.UI
{
	[Spawnable]
	public sealed class Path : Shape
	{
		FillRule _fillRule;

		public PathGeometry Geometry { set { Renderer.Geometry = value; } }
		[Group("Path", 0)]
		public string Data { set { Geometry = PathGeometry.Parse(value); } }
		[Group("Path", 0), DesignerName("Fill rule")]
		public FillRule FillRule { set {
			_fillRule = value;
			// EvenOdd maps to WindingRules.Odd, and any other value maps to NonZero.
			Renderer.FillRule = _fillRule == FillRule.EvenOdd ? (System.Predicate<int>)WindingRules.Odd : WindingRules.NonZero;
		}}
	}
}
