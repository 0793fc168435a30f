// Stand-in for the Uno engine: the platform text rasteriser behind Uno.UI's CanvasTextRendererImpl.
using System.Runtime.CompilerServices;
using Uno.Content.Images;
using Uno.Graphics;
using Uno.Runtime.Implementation.ShaderBackends.OpenGL;

namespace Uno.Text
{
	public static class CanvasTextRasterizer
	{
		class State
		{
			public float FontSize;
		}

		static readonly ConditionalWeakTable<object, State> _states = new ConditionalWeakTable<object, State>();

		static State Get(object handle)
		{
			return _states.GetOrCreateValue(handle);
		}

		public static void UpdateFontSize(object handle, float fontSize)
		{
			Get(handle).FontSize = fontSize;
		}

		public static float MeasureString(object handle, string s)
		{
			// Each character is half the font size wide here, so 4 characters at size 20 give 40;
			// the platform measures the real glyphs.
			return s.Length * Get(handle).FontSize * 0.5f;
		}

		public static void BeginRendering(object handle, int width, int height, float fontSize)
		{
			Get(handle).FontSize = fontSize;
		}

		public static void DrawText(object handle, float x, float y, string s)
		{
			DrawLog.DrawText(s, new Float2(x, y));
		}

		public static Bitmap EndRendering(object handle, int width, int height)
		{
			return new Bitmap(new Int2(width, height), Format.Intensity, new Buffer(new byte[System.Math.Max(width, 0) * System.Math.Max(height, 0)]));
		}
	}
}
