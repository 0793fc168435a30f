// Stand-in for the Uno engine: brushes (solid colour, linear gradient, texture) and strokes that shapes paint with.
using System.Collections.Generic;
using Uno.Graphics;

namespace Uno.Drawing
{
	public enum BlendMode
	{
		Normal
	}

	public abstract class Brush
	{
		float _opacity = 1;

		internal event Action ShadingChanged;

		public BlendMode BlendMode { get; set; }

		public float Opacity
		{
			get { return _opacity; }
			set
			{
				_opacity = value;
				OnShadingChanged();
			}
		}

		protected void OnShadingChanged()
		{
			if (ShadingChanged != null)
				ShadingChanged();
		}
	}

	public class SolidColor : Brush
	{
		Float4 _color;

		public SolidColor()
		{
		}

		public SolidColor(Float4 color)
		{
			_color = color;
		}

		public Float4 Color
		{
			get { return _color; }
			set
			{
				_color = value;
				OnShadingChanged();
			}
		}
	}

	public class GradientStop
	{
		public Float4 Color { get; set; }
		public float Offset { get; set; }
	}

	public class LinearGradient : Brush
	{
		readonly List<GradientStop> _stops = new List<GradientStop>();

		public Float2 StartPoint { get; set; }
		public Float2 EndPoint { get; set; }

		public GradientStop[] SortedStops
		{
			get
			{
				var stops = _stops.ToArray();
				System.Array.Sort(stops, delegate(GradientStop a, GradientStop b) { return a.Offset.CompareTo(b.Offset); });
				return stops;
			}
		}
	}

	public class TextureFill : Brush
	{
		public Texture2D Texture { get; set; }
		public bool RepeatHorizontally { get; set; }
		public bool RepeatVertically { get; set; }
		public Float4 Tint { get; set; }
		public TextureFilter MinFilter { get; set; }
		public TextureFilter MagFilter { get; set; }
	}

	public static class BlendModeHelpers
	{
		// Normal blending of premultiplied colours.
		public static BlendOperand GetSrcRgb(BlendMode mode)
		{
			return BlendOperand.One;
		}

		public static BlendOperand GetSrcAlpha(BlendMode mode)
		{
			return BlendOperand.One;
		}

		public static BlendOperand GetDstRgb(BlendMode mode)
		{
			return BlendOperand.OneMinusSourceAlpha;
		}

		public static BlendOperand GetDstAlpha(BlendMode mode)
		{
			return BlendOperand.OneMinusSourceAlpha;
		}
	}

	public class Stroke
	{
		Brush _brush;
		float _width = 1;
		float _offset;

		internal event Action Changed;

		public Brush Brush
		{
			get { return _brush; }
			set
			{
				if (_brush != null)
					_brush.ShadingChanged -= OnChanged;
				_brush = value;
				if (_brush != null)
					_brush.ShadingChanged += OnChanged;
				OnChanged();
			}
		}

		public float Width
		{
			get { return _width; }
			set
			{
				_width = value;
				OnChanged();
			}
		}

		public float Offset
		{
			get { return _offset; }
			set
			{
				_offset = value;
				OnChanged();
			}
		}

		void OnChanged()
		{
			if (Changed != null)
				Changed();
		}
	}

	public enum LineCap
	{
		Butt
	}

	/// <summary>
	/// Extrude and Stroke throw NotImplementedException in this stub, whereas the Uno Polygon
	/// computes and returns the extruded mesh and the stroked outline.
	/// </summary>
	public class Polygon
	{
		public Uno.Content.Models.ModelMesh Extrude(float depth, float smoothingThreshold)
		{
			throw new System.NotImplementedException();
		}

		public Polygon Stroke(float width, float offset, LineCap startCap, LineCap endCap)
		{
			throw new System.NotImplementedException();
		}
	}
}
