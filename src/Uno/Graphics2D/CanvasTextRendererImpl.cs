/*
 * Forwards text-rendering operations for a handle to Uno.Text.CanvasTextRasterizer: creating a
 * handle, measuring a string, and changing the font size. Rendering runs in three steps on the
 * same handle. BeginRendering sets up a width-by-height target at a font size, DrawText places
 * strings on it, and EndRendering returns the result as a Bitmap. The handle type is an empty
 * class that is passed through each of these calls.
 */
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
		public static CanvasTextRendererHandle Create(string fontName) { return new CanvasTextRendererHandle(); }

		[TargetSpecificImplementation]
		public static float MeasureStringVirtual(CanvasTextRendererHandle handle, string s) { return Uno.Text.CanvasTextRasterizer.MeasureString(handle, s); }

		[TargetSpecificImplementation]
		public static void BeginRendering(CanvasTextRendererHandle handle, int width, int height, float fontSize) { Uno.Text.CanvasTextRasterizer.BeginRendering(handle, width, height, fontSize); }

		[TargetSpecificImplementation]
		public static void DrawText(CanvasTextRendererHandle handle, float x, float y, string s) { Uno.Text.CanvasTextRasterizer.DrawText(handle, x, y, s); }

		[TargetSpecificImplementation]
		public static Bitmap EndRendering(CanvasTextRendererHandle handle, int width, int height)
		{
			return Uno.Text.CanvasTextRasterizer.EndRendering(handle, width, height);
		}

		[TargetSpecificImplementation]
		public static void UpdateFontName(CanvasTextRendererHandle handle, string fontName) {}

		[TargetSpecificImplementation]
		public static void UpdateFontSize(CanvasTextRendererHandle handle, float fontSize) { Uno.Text.CanvasTextRasterizer.UpdateFontSize(handle, fontSize); }
	}

	[TargetSpecificType]
	class CanvasTextRendererHandle {}
}
