using Uno.Designer;
using Uno.Drawing;
using Uno.Graphics;
using Uno;
using Uno.Collections;

namespace Lorsara.UIThemes.MobileBlue
{
	/**
		Brush with a `Left` and a `Right` color, both white unless specified.
		`Split` tells where in between the Left and Right the split between the colors is.
	*/
	public class GutterBrush : Brush
	{

		/// <summary>
		/// Each setter calls OnShadingChanged so that anything shading with this brush picks up the
		/// new value; writing a field directly would skip that.
		/// </summary>
		Float4 _left;
		[Color]
		public Float4 Left
		{
			get { return _left; }
			set 
			{
				_left = value;
				OnShadingChanged();
			}
		}
	
		Float4 _right;
		[Color]
		public Float4 Right
		{
			get { return _right; }
			set 
			{
				_right = value;
				OnShadingChanged();
			}
		}
			
		float _split;
		public float Split
		{
			get { return _split; }
			set
			{
				_split = value;
				OnShadingChanged();
			}
		}
		
		public GutterBrush()
		{
			// Fields are set directly, so construction raises no OnShadingChanged, and Split stays
			// 0.
			_left = new Float4(1f);
			_right = new Float4(1f);
		}
	}
}
