/*
 * Builds a rounded-rectangle path inside the padded bounds, optionally inset for strokes. The
 * geometry is rebuilt only when the radius, size or position actually changes.
 */
using Uno.Designer;
using Uno.Drawing;

namespace Uno.UI
{
	[Spawnable]
	public sealed class Rectangle : Shape
	{
		float _cornerRadius;
		bool _shrink;

		float _cachedRadius;
		Float2 _cachedPosition;
		Float2 _cachedSize;

		[Group("Style", 0), DesignerName("Corner radius")]
		public float CornerRadius
		{
			set
			{
				_cornerRadius = value;
				InvalidateVisual();
			}
		}

		protected override void UpdatePath()
		{
			float shrink = 0;
			// The inset is the largest stroke offset plus half that stroke's width, which keeps
			// every stroke inside the bounds.
			if (_shrink)
				foreach (var s in Strokes) shrink = Math.Max(shrink, s.Offset + s.Width * 0.5f);

			float top = shrink + Padding.Y;
			float bottom = ActualSize.Y - Padding.W - shrink;
			float left = shrink + Padding.X;
			float right = ActualSize.X - Padding.Z - shrink;

			// The radius shrinks by the inset but never goes below zero. A radius of 10 with an
			// inset of 3 gives 7.
			var radii = Math.Max(0f, _cornerRadius - shrink);
			var size = new Float2(right - left, bottom - top);
			var position = new Float2(left, top);

			// Each cached value is compared within 1e‑5. The caches start at zero, so a rectangle
			// that is zero-sized with zero radius at the origin is not built on its first call.
			if (Math.Abs(_cachedRadius - radii) <= 1e-05f && Math.ComponentSum(Math.Abs(_cachedSize - size)) <= 1e-05f && Math.ComponentSum(Math.Abs(_cachedPosition - position)) <= 1e-05f)
				return;

			Renderer.Geometry = PathGeometryExtensions.Rectangle(new PathGeometry().MoveTo(position), size, new Float4(radii), false);

			_cachedRadius = radii;
			_cachedSize = size;
			_cachedPosition = position;
		}
	}
}
