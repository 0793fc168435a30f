using System;
using Uno.Compiler.ExportTargetInterop;
using Uno.Content.Images;
using Uno.Graphics;

namespace Uno.UI
{
	[TargetSpecificImplementation]
	static class CanvasTextRendererImpl
	{
		[TargetSpecificImplementation]
		public static CanvasTextRendererHandle Create(string fontName) { return null; }

		[TargetSpecificImplementation]
		public static float MeasureStringVirtual(CanvasTextRendererHandle handle, string s) { return 0; }

		[TargetSpecificImplementation]
		public static void BeginRendering(CanvasTextRendererHandle handle, int width, int height, float fontSize) {}

		[TargetSpecificImplementation]
		public static void DrawText(CanvasTextRendererHandle handle, float x, float y, string s) {}

		[TargetSpecificImplementation]
		public static Bitmap EndRendering(CanvasTextRendererHandle handle, int width, int height)
		{
			return new Bitmap(new int2(0), Format.Intensity, new Uno.Buffer(new byte[0]));
		}

		[TargetSpecificImplementation]
		public static void UpdateFontName(CanvasTextRendererHandle handle, string fontName) {}

		[TargetSpecificImplementation]
		public static void UpdateFontSize(CanvasTextRendererHandle handle, float fontSize) {}
	}

	[TargetSpecificType]
	class CanvasTextRendererHandle {}
}
