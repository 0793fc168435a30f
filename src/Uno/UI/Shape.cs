/*
 * Base class for elements drawn by a PathGeometryRenderer. Drawing and hit testing both go through
 * GetRenderer, which calls the overridable UpdatePath first so the geometry is current before use.
 * Fills and Strokes are the renderer's own lists.
 */
using Uno.Designer;
using Uno.Drawing;
using Uno.Collections;
using Uno.Scenes;

namespace Uno.UI
{
	public abstract class Shape : Element
	{
		readonly PathGeometryRenderer _renderer;

		protected PathGeometryRenderer Renderer
		{
			get { return _renderer; }
		}

		[Inline, Group("Style", 0), Content]
		public IList<Brush> Fills
		{
			get { return Renderer.Fills; }
		}

		[Inline, Group("Style", 0), Content]
		public IList<Stroke> Strokes
		{
			get { return Renderer.Strokes; }
		}
		
		protected Shape()
		{
			_renderer = new PathGeometryRenderer();
			// Invalidations raised by the renderer are forwarded to this element's
			// InvalidateVisual.
			_renderer.VisualInvalidated += InvalidateVisual;
		}

		protected override void OnDraw(Float2 origin)
		{
			GetRenderer().Draw(origin, ActualSize);
		}

		protected override void OnHitTest(HitTestArgs args)
		{
			var p = FromAbsolute(args.PointCoord);
			// The element is hit only when the renderer reports a part under the local point.
			if (GetHitPart(p) == null)
				return;

			args.Hit(this);
		}

		public virtual object GetHitPart(Float2 localCoords)
		{
			return GetRenderer().GetHitPart(localCoords);
		}

		PathGeometryRenderer GetRenderer()
		{
			UpdatePath();
			return _renderer;
		}

		protected virtual void UpdatePath()
		{
		}
		
	}
}
