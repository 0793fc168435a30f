// Stand-in for the Uno engine: fills and strokes a path geometry; solid colours draw through the bundle's 2D fill (14) and stroke (18) programs.
using Uno.Collections;
using Uno.Graphics;
using Uno.Runtime.Implementation.Internal;
using Uno.Runtime.Implementation.ShaderBackends.OpenGL;
using Uno.Scenes;

namespace Uno.Drawing
{
	public class PathGeometryRenderer
	{
		readonly ObservableList<Brush> _fills;
		readonly ObservableList<Stroke> _strokes;
		PathGeometry _geometry;
		System.Predicate<int> _fillRule = WindingRules.NonZero;
		GLDrawCall _fillDraw;
		GLDrawCall _strokeDraw;

		public event Action VisualInvalidated;

		public PathGeometryRenderer()
		{
			_fills = new ObservableList<Brush>(OnFillAdded, OnFillRemoved);
			_strokes = new ObservableList<Stroke>(OnStrokeAdded, OnStrokeRemoved);
		}

		public Uno.Collections.IList<Brush> Fills
		{
			get { return _fills; }
		}

		public Uno.Collections.IList<Stroke> Strokes
		{
			get { return _strokes; }
		}

		public PathGeometry Geometry
		{
			get { return _geometry; }
			set
			{
				_geometry = value;
				Invalidate();
			}
		}

		public System.Predicate<int> FillRule
		{
			get { return _fillRule; }
			set
			{
				_fillRule = value;
				Invalidate();
			}
		}

		void OnFillAdded(Brush brush)
		{
			brush.ShadingChanged += Invalidate;
			Invalidate();
		}

		void OnFillRemoved(Brush brush)
		{
			brush.ShadingChanged -= Invalidate;
			Invalidate();
		}

		void OnStrokeAdded(Stroke stroke)
		{
			stroke.Changed += Invalidate;
			Invalidate();
		}

		void OnStrokeRemoved(Stroke stroke)
		{
			stroke.Changed -= Invalidate;
			Invalidate();
		}

		void Invalidate()
		{
			if (VisualInvalidated != null)
				VisualInvalidated();
		}

		public void Draw(Float2 origin, Float2 size)
		{
			if (_geometry == null)
				return;

			foreach (var brush in _fills)
			{
				// Fills and strokes whose brush is not a SolidColor are skipped in this stub and
				// draw nothing, whereas the Uno renderer also paints linear gradients and texture
				// fills.
				var solid = brush as SolidColor;
				if (solid == null)
					continue;
				var triangles = FillTriangles();
				if (triangles.Length == 0)
					continue;
				if (_fillDraw == null)
					_fillDraw = new GLDrawCall((GLProgram)BundleRegistry.Get(14));
				var alpha = solid.Color.W * solid.Opacity;
				SetBlend(_fillDraw, brush.BlendMode);
				_fillDraw.Use();
				_fillDraw.Attrib(0, VertexAttributeType.Float2, new VertexBuffer(triangles.ToBuffer(), BufferUsage.None), 8, 0);
				_fillDraw.Uniform(1, origin);
				_fillDraw.Uniform(2, Context.VirtualResolution);
				_fillDraw.Uniform(3, new Float4(solid.Color.XYZ * alpha, alpha));
				_fillDraw.DrawArrays(triangles.Length);
			}

			foreach (var stroke in _strokes)
			{
				var solid = stroke.Brush as SolidColor;
				if (solid == null)
					continue;
				var quads = StrokeTriangles(stroke);
				if (quads.Length == 0)
					continue;
				if (_strokeDraw == null)
					_strokeDraw = new GLDrawCall((GLProgram)BundleRegistry.Get(18));
				SetBlend(_strokeDraw, solid.BlendMode);
				_strokeDraw.Use();
				_strokeDraw.Attrib(0, VertexAttributeType.Float4, new VertexBuffer(quads.ToBuffer(), BufferUsage.None), 16, 0);
				_strokeDraw.Uniform(1, origin);
				_strokeDraw.Uniform(2, Context.VirtualResolution);
				_strokeDraw.Uniform(3, solid.Color);
				_strokeDraw.Uniform(4, solid.Opacity);
				_strokeDraw.DrawArrays(quads.Length);
			}
		}

		static void SetBlend(GLDrawCall draw, BlendMode mode)
		{
			draw.BlendEnabled = true;
			draw.BlendSrcRgb = BlendModeHelpers.GetSrcRgb(mode);
			draw.BlendSrcAlpha = BlendModeHelpers.GetSrcAlpha(mode);
			draw.BlendDstRgb = BlendModeHelpers.GetDstRgb(mode);
			draw.BlendDstAlpha = BlendModeHelpers.GetDstAlpha(mode);
			draw.DepthTestEnabled = false;
			draw.LineWidth = 1;
			draw.CullFace = PolygonFace.None;
		}

		// Each subpath of three or more points as a triangle fan.
		Float2[] FillTriangles()
		{
			var triangles = new System.Collections.Generic.List<Float2>();
			foreach (var points in _geometry.Subpaths)
				for (int i = 1; i + 1 < points.Count; i++)
				{
					triangles.Add(points[0]);
					triangles.Add(points[i]);
					triangles.Add(points[i + 1]);
				}
			return triangles.ToArray();
		}

		// A quad along each segment, Width wide, moved Offset along the segment's normal; Z is the coverage.
		Float4[] StrokeTriangles(Stroke stroke)
		{
			var quads = new System.Collections.Generic.List<Float4>();
			for (int s = 0; s < _geometry.Subpaths.Count; s++)
			{
				var points = _geometry.Subpaths[s];
				for (int i = 0; i + 1 < points.Count; i++)
				{
					var a = points[i];
					var b = points[i + 1];
					var d = b - a;
					var length = Vector.Length(d);
					if (length == 0)
						continue;
					var n = new Float2(-d.Y, d.X) / length;
					var near = n * (stroke.Offset - stroke.Width / 2);
					var far = n * (stroke.Offset + stroke.Width / 2);
					var corners = new[] { a + near, b + near, b + far, a + near, b + far, a + far };
					foreach (var c in corners)
						quads.Add(new Float4(c.X, c.Y, 1, 0));
				}
			}
			return quads.ToArray();
		}

		// The fill brush under the point (by the fill rule), else the stroke under it, else null.
		public object GetHitPart(Float2 localCoords)
		{
			if (_geometry == null)
				return null;
			if (_fills.Count > 0 && _fillRule(Winding(localCoords)))
				return _fills[0];
			foreach (var stroke in _strokes)
				foreach (var points in _geometry.Subpaths)
					for (int i = 0; i + 1 < points.Count; i++)
						if (Distance(localCoords, points[i], points[i + 1]) <= stroke.Width / 2 + Math.Abs(stroke.Offset))
							return stroke;
			return null;
		}

		int Winding(Float2 p)
		{
			int winding = 0;
			foreach (var points in _geometry.Subpaths)
				for (int i = 0; i < points.Count; i++)
				{
					var a = points[i];
					var b = points[(i + 1) % points.Count];
					var side = (b.X - a.X) * (p.Y - a.Y) - (p.X - a.X) * (b.Y - a.Y);
					if (a.Y <= p.Y && b.Y > p.Y && side > 0)
						winding++;
					else if (a.Y > p.Y && b.Y <= p.Y && side < 0)
						winding--;
				}
			return winding;
		}

		static float Distance(Float2 p, Float2 a, Float2 b)
		{
			var d = b - a;
			var lengthSquared = Vector.Dot(d, d);
			var t = lengthSquared > 0 ? Math.Clamp(Vector.Dot(p - a, d) / lengthSquared, 0, 1) : 0;
			return Vector.Length(p - (a + d * t));
		}
	}
}
