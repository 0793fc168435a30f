/*
 * Turns the blur into an underlay shadow. Softness feeds the clamped BlurAmount, Offset shifts the
 * drawn result, and BlitBlur reads Color and Multiplier as shader uniforms. Setting any of them
 * requests re-rendering.
 */
using Uno.Scenes;
using Uno.Runtime.Implementation.ShaderBackends.OpenGL;
using Uno.Runtime.Implementation.Internal;
using Uno.Graphics;
using Uno.UI;
using Uno.Designer;

namespace Uno.UI.Effects
{
	public class DropShadow : BlurBase
	{
		Float4 _tint;
		float _multiplier;

		public override EffectType Type { get { return EffectType.Underlay; } }

		[Range(0, 2, 2)]
		public float Softness
		{
			set { BlurAmount = value; }
		}
		public new Float2 Offset
		{
			set { base.Offset = value; }
		}
		[Color]
		public Float4 Color
		{
			get { return _tint; }
			set
			{
				if (_tint != value)
				{
					_tint = value;
					OnRenderingChanged();
				}
			}
		}
		[Range(0, 10, 3)]
		public float Multiplier
		{
			get { return _multiplier; }
			set
			{
				if (_multiplier != value)
				{
					_multiplier = value;
					OnRenderingChanged();
				}
			}
		}

		public DropShadow()
		{
			// The default shadow is opaque black with a multiplier of 1.
			_tint = new Float4(0, 0, 0, 1);
			_multiplier = 1;
		}
	}
}
