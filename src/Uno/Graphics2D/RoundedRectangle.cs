/*
 * Draws rounded rectangles filled with one of four brush kinds, using prebuilt OpenGL draw calls.
 * The public Draw overloads snap position and size to whole units. They then forward to one
 * RoundedRectangleImpl, created lazily, which owns every vertex buffer and draw call. For a
 * recognised brush, it clamps the corner radius and derives blend factors from the brush's blend
 * mode. It then issues two draws with the same blend state: one over the corner geometry and one
 * over the cross-shaped middle geometry. A brush of any other type draws nothing.
 */
using System;
using Uno.Drawing;
using Uno.Graphics;
using Uno.Runtime.Implementation.Internal;
using Uno.Runtime.Implementation.ShaderBackends.OpenGL;
using Uno.Scenes;
using float2 = Uno.Float2; using float3 = Uno.Float3; using float4 = Uno.Float4;

namespace Uno.UI
{
	static class RoundedRectangle
	{
		/// <summary>
		/// Created on the first Draw and reused by every later call, so buffers and draw calls are
		/// built only once.
		/// </summary>
		static RoundedRectangleImpl _singleton;

		public static void Draw(float2 position, float2 size, float4 color, float cornerRadius)
		{
			// Wrapping the color in a SolidColor sends a plain color down the same premultiplied
			// solid-fill path as a SolidColor brush.
			Draw(position, size, new Uno.Drawing.SolidColor(color), cornerRadius);
		}

		public static void Draw(float2 position, float2 size, Uno.Drawing.Brush brush, float cornerRadius)
		{
			// The first call pays for uploading all vertex buffers and looking up all programs;
			// later calls reuse them.
			if (_singleton == null)
				_singleton = new RoundedRectangleImpl();

			// Floor(v + 0.5) rounds each component to the nearest whole number, with halves going
			// up: position (10.4, 7.5) becomes (10, 8). The radius is clamped later against this
			// snapped size.
			_singleton.Draw(Math.Floor(position + 0.5f), Math.Floor(size + 0.5f), brush, cornerRadius);
		}

		class RoundedRectangleImpl
		{
			/// <summary>
			/// One vertex buffer per brush kind and pass. Every corners buffer holds the same
			/// cornerVerts data, and every cross buffer holds the same crossVerts data.
			/// </summary>
			Uno.Graphics.VertexBuffer _gutterCornersVertices;
			/// <summary>
			/// Kept for its Length, which every corners DrawArrays call uses as its vertex count
			/// (24).
			/// </summary>
			float4[] _cornerVerts;
			Uno.Graphics.VertexBuffer _gutterCrossVertices;
			/// <summary>
			/// Kept for its Length, which every cross DrawArrays call uses as its vertex count
			/// (30).
			/// </summary>
			float4[] _crossVerts;
			Uno.Graphics.VertexBuffer _gradientCornersVertices;
			Uno.Graphics.VertexBuffer _gradientCrossVertices;
			Uno.Graphics.VertexBuffer _textureCornersVertices;
			Uno.Graphics.VertexBuffer _textureCrossVertices;
			Uno.Graphics.VertexBuffer _solidCornersVertices;
			Uno.Graphics.VertexBuffer _solidCrossVertices;
			/// <summary>
			/// One draw call per brush kind and pass, each bound to its own program in
			/// init_DrawCalls. Their attribute and uniform slot numbers differ, so a slot index is
			/// only meaningful for the draw call it is used with.
			/// </summary>
			GLDrawCall _drawGutterCorners;
			GLDrawCall _drawGutterCross;
			GLDrawCall _drawGradientCorners;
			GLDrawCall _drawGradientCross;
			GLDrawCall _drawTextureCorners;
			GLDrawCall _drawTextureCross;
			GLDrawCall _drawSolidCorners;
			GLDrawCall _drawSolidCross;

			/// <summary>
			/// Dispatches on the runtime type of the brush in a fixed order: GutterBrush,
			/// LinearGradient, TextureFill, SolidColor. The first match wins; a null brush or any
			/// other type fails every test and draws nothing. Each branch configures and issues the
			/// corners draw first, then the cross draw.
			/// </summary>
			internal void Draw(float2 position, float2 size, Uno.Drawing.Brush brush, float radius)
			{
				if ((brush as Lorsara.UIThemes.MobileBlue.GutterBrush) != null)
				{
					// Limits the radius to half of the shorter side: radius 20 on a 30 by 100
					// rectangle gives 15. A negative radius passes through the Min calls
					// unchanged.
					float cornerRadius = Math.Min(Math.Min(radius, size.X / 2f), size.Y / 2f);
					// The four blend factors come from the brush's BlendMode and are applied to
					// both draws of the branch, so corners and cross blend identically.
					var srcRgb = Uno.Drawing.BlendModeHelpers.GetSrcRgb((brush as Lorsara.UIThemes.MobileBlue.GutterBrush).BlendMode);
					var srcAlpha = Uno.Drawing.BlendModeHelpers.GetSrcAlpha((brush as Lorsara.UIThemes.MobileBlue.GutterBrush).BlendMode);
					var dstRgb = Uno.Drawing.BlendModeHelpers.GetDstRgb((brush as Lorsara.UIThemes.MobileBlue.GutterBrush).BlendMode);
					var dstAlpha = Uno.Drawing.BlendModeHelpers.GetDstAlpha((brush as Lorsara.UIThemes.MobileBlue.GutterBrush).BlendMode);
					// Blend factors depend on the current brush, so all fixed-function state is
					// reassigned before Use() on every call. Blending is enabled, depth testing is
					// off and no faces are culled.
					_drawGutterCorners.BlendEnabled = true;
					_drawGutterCorners.BlendSrcRgb = srcRgb;
					_drawGutterCorners.BlendSrcAlpha = srcAlpha;
					_drawGutterCorners.BlendDstRgb = dstRgb;
					_drawGutterCorners.BlendDstAlpha = dstAlpha;
					_drawGutterCorners.DepthTestEnabled = false;
					_drawGutterCorners.LineWidth = 1f;
					_drawGutterCorners.CullFace = Uno.Graphics.PolygonFace.None;
					_drawGutterCorners.Use();
					// Each vertex is read as a Float4 with a 16-byte stride (four floats) starting
					// at offset 0.
					_drawGutterCorners.Attrib(0, Uno.Graphics.VertexAttributeType.Float4, _gutterCornersVertices, 16, 0);
					_drawGutterCorners.Uniform(1, position);
					// The corners draw receives size minus the radius, while the cross draw
					// receives width and height minus twice the radius. For size (100, 40) and
					// radius 10, the corners get (90, 30) and the cross gets 80 and 20.
					_drawGutterCorners.Uniform(2, size - cornerRadius);
					_drawGutterCorners.Uniform(3, Uno.Scenes.Context.VirtualResolution);
					_drawGutterCorners.Uniform(4, size);
					// Split, Right, Left and Opacity are passed to the program exactly as the
					// brush holds them; no range check happens here.
					_drawGutterCorners.Uniform(5, (brush as Lorsara.UIThemes.MobileBlue.GutterBrush).Split);
					_drawGutterCorners.Uniform(6, (brush as Lorsara.UIThemes.MobileBlue.GutterBrush).Right);
					_drawGutterCorners.Uniform(7, (brush as Lorsara.UIThemes.MobileBlue.GutterBrush).Left);
					_drawGutterCorners.Uniform(8, (brush as Lorsara.UIThemes.MobileBlue.GutterBrush).Opacity);
					_drawGutterCorners.Uniform(9, cornerRadius);
					_drawGutterCorners.DrawArrays(_cornerVerts.Length);
					_drawGutterCross.BlendEnabled = true;
					_drawGutterCross.BlendSrcRgb = srcRgb;
					_drawGutterCross.BlendSrcAlpha = srcAlpha;
					_drawGutterCross.BlendDstRgb = dstRgb;
					_drawGutterCross.BlendDstAlpha = dstAlpha;
					_drawGutterCross.DepthTestEnabled = false;
					_drawGutterCross.LineWidth = 1f;
					_drawGutterCross.CullFace = Uno.Graphics.PolygonFace.None;
					_drawGutterCross.Use();
					_drawGutterCross.Attrib(0, Uno.Graphics.VertexAttributeType.Float4, _gutterCrossVertices, 16, 0);
					// A radius clamped to half a side makes the matching inner extent zero: size
					// (40, 100) with radius 20 gives 0 and 60.
					_drawGutterCross.Uniform(1, size.X - cornerRadius * 2f);
					_drawGutterCross.Uniform(2, size.Y - cornerRadius * 2f);
					_drawGutterCross.Uniform(3, position);
					_drawGutterCross.Uniform(4, Uno.Scenes.Context.VirtualResolution);
					_drawGutterCross.Uniform(5, size);
					_drawGutterCross.Uniform(6, (brush as Lorsara.UIThemes.MobileBlue.GutterBrush).Split);
					_drawGutterCross.Uniform(7, (brush as Lorsara.UIThemes.MobileBlue.GutterBrush).Right);
					_drawGutterCross.Uniform(8, (brush as Lorsara.UIThemes.MobileBlue.GutterBrush).Left);
					_drawGutterCross.Uniform(9, (brush as Lorsara.UIThemes.MobileBlue.GutterBrush).Opacity);
					_drawGutterCross.Uniform(10, cornerRadius);
					_drawGutterCross.DrawArrays(_crossVerts.Length);
				}
				else if ((brush as Uno.Drawing.LinearGradient) != null)
				{
					float cornerRadius = Math.Min(Math.Min(radius, size.X / 2f), size.Y / 2f);
					// Both helpers read SortedStops and return arrays of at least one element, so
					// a gradient with no stops still uploads one zeroed color and one zeroed
					// offset.
					var cstops = StopColors((brush as Uno.Drawing.LinearGradient).SortedStops);
					var offsets = StopOffsets((brush as Uno.Drawing.LinearGradient).SortedStops);
					var srcRgb = Uno.Drawing.BlendModeHelpers.GetSrcRgb((brush as Uno.Drawing.LinearGradient).BlendMode);
					var srcAlpha = Uno.Drawing.BlendModeHelpers.GetSrcAlpha((brush as Uno.Drawing.LinearGradient).BlendMode);
					var dstRgb = Uno.Drawing.BlendModeHelpers.GetDstRgb((brush as Uno.Drawing.LinearGradient).BlendMode);
					var dstAlpha = Uno.Drawing.BlendModeHelpers.GetDstAlpha((brush as Uno.Drawing.LinearGradient).BlendMode);
					_drawGradientCorners.BlendEnabled = true;
					_drawGradientCorners.BlendSrcRgb = srcRgb;
					_drawGradientCorners.BlendSrcAlpha = srcAlpha;
					_drawGradientCorners.BlendDstRgb = dstRgb;
					_drawGradientCorners.BlendDstAlpha = dstAlpha;
					_drawGradientCorners.DepthTestEnabled = false;
					_drawGradientCorners.LineWidth = 1f;
					_drawGradientCorners.CullFace = Uno.Graphics.PolygonFace.None;
					// Const slots 0 and 1 carry the two array lengths and are set ahead of Use().
					// Because they occupy those slots, the vertex attribute moves to slot 2, and
					// the position uniform sits at slot 3 instead of slot 1 as in the gutter and
					// solid branches.
					_drawGradientCorners.Const(0, cstops.Length);
					_drawGradientCorners.Const(1, offsets.Length);
					_drawGradientCorners.Use();
					_drawGradientCorners.Attrib(2, Uno.Graphics.VertexAttributeType.Float4, _gradientCornersVertices, 16, 0);
					_drawGradientCorners.Uniform(3, position);
					_drawGradientCorners.Uniform(4, size - cornerRadius);
					_drawGradientCorners.Uniform(5, Uno.Scenes.Context.VirtualResolution);
					_drawGradientCorners.Uniform(6, size);
					_drawGradientCorners.Uniform(7, (brush as Uno.Drawing.LinearGradient).EndPoint);
					_drawGradientCorners.Uniform(8, (brush as Uno.Drawing.LinearGradient).StartPoint);
					_drawGradientCorners.Uniform(9, cstops);
					_drawGradientCorners.Uniform(10, offsets);
					_drawGradientCorners.Uniform(11, (brush as Uno.Drawing.LinearGradient).Opacity);
					_drawGradientCorners.Uniform(12, cornerRadius);
					_drawGradientCorners.DrawArrays(_cornerVerts.Length);
					_drawGradientCross.BlendEnabled = true;
					_drawGradientCross.BlendSrcRgb = srcRgb;
					_drawGradientCross.BlendSrcAlpha = srcAlpha;
					_drawGradientCross.BlendDstRgb = dstRgb;
					_drawGradientCross.BlendDstAlpha = dstAlpha;
					_drawGradientCross.DepthTestEnabled = false;
					_drawGradientCross.LineWidth = 1f;
					_drawGradientCross.CullFace = Uno.Graphics.PolygonFace.None;
					_drawGradientCross.Const(0, cstops.Length);
					_drawGradientCross.Const(1, offsets.Length);
					_drawGradientCross.Use();
					_drawGradientCross.Attrib(2, Uno.Graphics.VertexAttributeType.Float4, _gradientCrossVertices, 16, 0);
					_drawGradientCross.Uniform(3, size.X - cornerRadius * 2f);
					_drawGradientCross.Uniform(4, size.Y - cornerRadius * 2f);
					_drawGradientCross.Uniform(5, position);
					_drawGradientCross.Uniform(6, Uno.Scenes.Context.VirtualResolution);
					_drawGradientCross.Uniform(7, size);
					_drawGradientCross.Uniform(8, (brush as Uno.Drawing.LinearGradient).EndPoint);
					_drawGradientCross.Uniform(9, (brush as Uno.Drawing.LinearGradient).StartPoint);
					_drawGradientCross.Uniform(10, cstops);
					_drawGradientCross.Uniform(11, offsets);
					_drawGradientCross.Uniform(12, (brush as Uno.Drawing.LinearGradient).Opacity);
					_drawGradientCross.Uniform(13, cornerRadius);
					_drawGradientCross.DrawArrays(_crossVerts.Length);
				}
				else if ((brush as Uno.Drawing.TextureFill) != null)
				{
					float cornerRadius = Math.Min(Math.Min(radius, size.X / 2f), size.Y / 2f);
					var srcRgb = Uno.Drawing.BlendModeHelpers.GetSrcRgb((brush as Uno.Drawing.TextureFill).BlendMode);
					var srcAlpha = Uno.Drawing.BlendModeHelpers.GetSrcAlpha((brush as Uno.Drawing.TextureFill).BlendMode);
					var dstRgb = Uno.Drawing.BlendModeHelpers.GetDstRgb((brush as Uno.Drawing.TextureFill).BlendMode);
					var dstAlpha = Uno.Drawing.BlendModeHelpers.GetDstAlpha((brush as Uno.Drawing.TextureFill).BlendMode);
					_drawTextureCorners.BlendEnabled = true;
					_drawTextureCorners.BlendSrcRgb = srcRgb;
					_drawTextureCorners.BlendSrcAlpha = srcAlpha;
					_drawTextureCorners.BlendDstRgb = dstRgb;
					_drawTextureCorners.BlendDstAlpha = dstAlpha;
					_drawTextureCorners.DepthTestEnabled = false;
					_drawTextureCorners.LineWidth = 1f;
					_drawTextureCorners.CullFace = Uno.Graphics.PolygonFace.None;
					// The three Const flags are the negated horizontal and vertical repeat
					// settings and whether the brush has no texture. They take slots 0 to 2, so
					// the attribute sits at slot 3.
					_drawTextureCorners.Const(0, !(brush as Uno.Drawing.TextureFill).RepeatHorizontally);
					_drawTextureCorners.Const(1, !(brush as Uno.Drawing.TextureFill).RepeatVertically);
					_drawTextureCorners.Const(2, (brush as Uno.Drawing.TextureFill).Texture == null);
					_drawTextureCorners.Use();
					_drawTextureCorners.Attrib(3, Uno.Graphics.VertexAttributeType.Float4, _textureCornersVertices, 16, 0);
					_drawTextureCorners.Uniform(4, position);
					_drawTextureCorners.Uniform(5, size - cornerRadius);
					_drawTextureCorners.Uniform(6, Uno.Scenes.Context.VirtualResolution);
					_drawTextureCorners.Uniform(7, size);
					_drawTextureCorners.Uniform(8, (brush as Uno.Drawing.TextureFill).Tint);
					_drawTextureCorners.Uniform(9, (brush as Uno.Drawing.TextureFill).Opacity);
					_drawTextureCorners.Uniform(10, cornerRadius);
					// The sampler uses the brush's min and mag filters with Wrap addressing. The
					// repeat choices reach the program only through the Const flags above.
					_drawTextureCorners.Sampler(11, (brush as Uno.Drawing.TextureFill).Texture, new Uno.Graphics.SamplerState((brush as Uno.Drawing.TextureFill).MinFilter, (brush as Uno.Drawing.TextureFill).MagFilter, Uno.Graphics.TextureAddressMode.Wrap));
					_drawTextureCorners.DrawArrays(_cornerVerts.Length);
					_drawTextureCross.BlendEnabled = true;
					_drawTextureCross.BlendSrcRgb = srcRgb;
					_drawTextureCross.BlendSrcAlpha = srcAlpha;
					_drawTextureCross.BlendDstRgb = dstRgb;
					_drawTextureCross.BlendDstAlpha = dstAlpha;
					_drawTextureCross.DepthTestEnabled = false;
					_drawTextureCross.LineWidth = 1f;
					_drawTextureCross.CullFace = Uno.Graphics.PolygonFace.None;
					_drawTextureCross.Const(0, !(brush as Uno.Drawing.TextureFill).RepeatHorizontally);
					_drawTextureCross.Const(1, !(brush as Uno.Drawing.TextureFill).RepeatVertically);
					_drawTextureCross.Const(2, (brush as Uno.Drawing.TextureFill).Texture == null);
					_drawTextureCross.Use();
					_drawTextureCross.Attrib(3, Uno.Graphics.VertexAttributeType.Float4, _textureCrossVertices, 16, 0);
					_drawTextureCross.Uniform(4, size.X - cornerRadius * 2f);
					_drawTextureCross.Uniform(5, size.Y - cornerRadius * 2f);
					_drawTextureCross.Uniform(6, position);
					_drawTextureCross.Uniform(7, Uno.Scenes.Context.VirtualResolution);
					_drawTextureCross.Uniform(8, size);
					_drawTextureCross.Uniform(9, (brush as Uno.Drawing.TextureFill).Tint);
					_drawTextureCross.Uniform(10, (brush as Uno.Drawing.TextureFill).Opacity);
					_drawTextureCross.Uniform(11, cornerRadius);
					_drawTextureCross.Sampler(12, (brush as Uno.Drawing.TextureFill).Texture, new Uno.Graphics.SamplerState((brush as Uno.Drawing.TextureFill).MinFilter, (brush as Uno.Drawing.TextureFill).MagFilter, Uno.Graphics.TextureAddressMode.Wrap));
					_drawTextureCross.DrawArrays(_crossVerts.Length);
				}
				else if ((brush as Uno.Drawing.SolidColor) != null)
				{
					float cornerRadius = Math.Min(Math.Min(radius, size.X / 2f), size.Y / 2f);
					var srcRgb = Uno.Drawing.BlendModeHelpers.GetSrcRgb((brush as Uno.Drawing.SolidColor).BlendMode);
					var srcAlpha = Uno.Drawing.BlendModeHelpers.GetSrcAlpha((brush as Uno.Drawing.SolidColor).BlendMode);
					var dstRgb = Uno.Drawing.BlendModeHelpers.GetDstRgb((brush as Uno.Drawing.SolidColor).BlendMode);
					var dstAlpha = Uno.Drawing.BlendModeHelpers.GetDstAlpha((brush as Uno.Drawing.SolidColor).BlendMode);
					_drawSolidCorners.BlendEnabled = true;
					_drawSolidCorners.BlendSrcRgb = srcRgb;
					_drawSolidCorners.BlendSrcAlpha = srcAlpha;
					_drawSolidCorners.BlendDstRgb = dstRgb;
					_drawSolidCorners.BlendDstAlpha = dstAlpha;
					_drawSolidCorners.DepthTestEnabled = false;
					_drawSolidCorners.LineWidth = 1f;
					_drawSolidCorners.CullFace = Uno.Graphics.PolygonFace.None;
					_drawSolidCorners.Use();
					_drawSolidCorners.Attrib(0, Uno.Graphics.VertexAttributeType.Float4, _solidCornersVertices, 16, 0);
					_drawSolidCorners.Uniform(1, position);
					_drawSolidCorners.Uniform(2, size - cornerRadius);
					_drawSolidCorners.Uniform(3, Uno.Scenes.Context.VirtualResolution);
					// Premultiplies the color: rgb is scaled by alpha times opacity, and alpha
					// becomes alpha times opacity. Color (1, 0, 0, 0.5) with Opacity 0.8 gives
					// (0.4, 0, 0, 0.4). The same value is computed again for the cross draw.
					_drawSolidCorners.Uniform(4, new float4(new float3((brush as Uno.Drawing.SolidColor).Color.XYZ) * (brush as Uno.Drawing.SolidColor).Color.W * (brush as Uno.Drawing.SolidColor).Opacity, (brush as Uno.Drawing.SolidColor).Color.W * (brush as Uno.Drawing.SolidColor).Opacity));
					_drawSolidCorners.Uniform(5, cornerRadius);
					_drawSolidCorners.DrawArrays(_cornerVerts.Length);
					_drawSolidCross.BlendEnabled = true;
					_drawSolidCross.BlendSrcRgb = srcRgb;
					_drawSolidCross.BlendSrcAlpha = srcAlpha;
					_drawSolidCross.BlendDstRgb = dstRgb;
					_drawSolidCross.BlendDstAlpha = dstAlpha;
					_drawSolidCross.DepthTestEnabled = false;
					_drawSolidCross.LineWidth = 1f;
					_drawSolidCross.CullFace = Uno.Graphics.PolygonFace.None;
					_drawSolidCross.Use();
					_drawSolidCross.Attrib(0, Uno.Graphics.VertexAttributeType.Float4, _solidCrossVertices, 16, 0);
					_drawSolidCross.Uniform(1, size.X - cornerRadius * 2f);
					_drawSolidCross.Uniform(2, size.Y - cornerRadius * 2f);
					_drawSolidCross.Uniform(3, position);
					_drawSolidCross.Uniform(4, Uno.Scenes.Context.VirtualResolution);
					_drawSolidCross.Uniform(5, new float4(new float3((brush as Uno.Drawing.SolidColor).Color.XYZ) * (brush as Uno.Drawing.SolidColor).Color.W * (brush as Uno.Drawing.SolidColor).Opacity, (brush as Uno.Drawing.SolidColor).Color.W * (brush as Uno.Drawing.SolidColor).Opacity));
					_drawSolidCross.Uniform(6, cornerRadius);
					_drawSolidCross.DrawArrays(_crossVerts.Length);
				}
			}

			/// <summary>
			/// Uploads the two vertex tables and creates every draw call. The constructor calls it
			/// once, and Draw assumes every field it sets is non-null.
			/// </summary>
			void init_DrawCalls()
			{
				// Six vertices per quad, four quads. The quads share the same xy values and differ
				// only in zw, which takes (0,0), (0,1), (1,1) and (1,0) in turn.
				float4[] cornerVerts = new float4[24] {
					new float4(0f, 0f, 0f, 0f), new float4(0f, 1f, 0f, 0f), new float4(1f, 1f, 0f, 0f), 
					new float4(0f, 0f, 0f, 0f), new float4(1f, 1f, 0f, 0f), new float4(1f, 0f, 0f, 0f), 
					new float4(0f, 0f, 0f, 1f), new float4(0f, 1f, 0f, 1f), new float4(1f, 1f, 0f, 1f), 
					new float4(0f, 0f, 0f, 1f), new float4(1f, 1f, 0f, 1f), new float4(1f, 0f, 0f, 1f), 
					new float4(0f, 0f, 1f, 1f), new float4(0f, 1f, 1f, 1f), new float4(1f, 1f, 1f, 1f), 
					new float4(0f, 0f, 1f, 1f), new float4(1f, 1f, 1f, 1f), new float4(1f, 0f, 1f, 1f), 
					new float4(0f, 0f, 1f, 0f), new float4(0f, 1f, 1f, 0f), new float4(1f, 1f, 1f, 0f), 
					new float4(0f, 0f, 1f, 0f), new float4(1f, 1f, 1f, 0f), new float4(1f, 0f, 1f, 0f)};
				// Immutable usage: the data is uploaded here and not changed afterwards.
				_gutterCornersVertices = new Uno.Graphics.VertexBuffer(global::Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer(cornerVerts), Uno.Graphics.BufferUsage.Immutable);
				_cornerVerts = cornerVerts;
				// Thirty vertices, six per quad, forming five quads of two triangles each; every
				// component is 0, 1 or 2.
				float4[] crossVerts = new float4[30] {
					new float4(1f, 0f, 0f, 0f), new float4(1f, 1f, 0f, 0f), new float4(1f, 1f, 1f, 0f), 
					new float4(1f, 0f, 0f, 0f), new float4(1f, 1f, 1f, 0f), new float4(1f, 0f, 1f, 0f), 
					new float4(0f, 1f, 0f, 0f), new float4(0f, 1f, 0f, 1f), new float4(1f, 1f, 0f, 1f), 
					new float4(0f, 1f, 0f, 0f), new float4(1f, 1f, 0f, 1f), new float4(1f, 1f, 0f, 0f), 
					new float4(1f, 1f, 0f, 0f), new float4(1f, 1f, 0f, 1f), new float4(1f, 1f, 1f, 1f), 
					new float4(1f, 1f, 0f, 0f), new float4(1f, 1f, 1f, 1f), new float4(1f, 1f, 1f, 0f), 
					new float4(1f, 1f, 0f, 1f), new float4(1f, 2f, 0f, 1f), new float4(1f, 2f, 1f, 1f), 
					new float4(1f, 1f, 0f, 1f), new float4(1f, 2f, 1f, 1f), new float4(1f, 1f, 1f, 1f), 
					new float4(1f, 1f, 1f, 0f), new float4(1f, 1f, 1f, 1f), new float4(2f, 1f, 1f, 1f), 
					new float4(1f, 1f, 1f, 0f), new float4(2f, 1f, 1f, 1f), new float4(2f, 1f, 1f, 0f)};
				_gutterCrossVertices = new Uno.Graphics.VertexBuffer(global::Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer(crossVerts), Uno.Graphics.BufferUsage.Immutable);
				_crossVerts = crossVerts;
				// Each brush kind gets its own buffers holding copies of the same two tables.
				_gradientCornersVertices = new Uno.Graphics.VertexBuffer(global::Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer(cornerVerts), Uno.Graphics.BufferUsage.Immutable);
				_gradientCrossVertices = new Uno.Graphics.VertexBuffer(global::Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer(crossVerts), Uno.Graphics.BufferUsage.Immutable);
				_textureCornersVertices = new Uno.Graphics.VertexBuffer(global::Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer(cornerVerts), Uno.Graphics.BufferUsage.Immutable);
				_textureCrossVertices = new Uno.Graphics.VertexBuffer(global::Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer(crossVerts), Uno.Graphics.BufferUsage.Immutable);
				_solidCornersVertices = new Uno.Graphics.VertexBuffer(global::Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer(cornerVerts), Uno.Graphics.BufferUsage.Immutable);
				_solidCrossVertices = new Uno.Graphics.VertexBuffer(global::Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer(crossVerts), Uno.Graphics.BufferUsage.Immutable);
				// Programs are fetched from the bundle registry by index and cast to GLProgram.
				// Each corners and cross pair uses consecutive indices, and a draw call's slot
				// numbers must match the layout of the program at its index.
				_drawGutterCorners = new GLDrawCall((GLProgram)global::Uno.Runtime.Implementation.Internal.BundleRegistry.Get(43));
				_drawGutterCross = new GLDrawCall((GLProgram)global::Uno.Runtime.Implementation.Internal.BundleRegistry.Get(44));
				_drawGradientCorners = new GLDrawCall((GLProgram)global::Uno.Runtime.Implementation.Internal.BundleRegistry.Get(45));
				_drawGradientCross = new GLDrawCall((GLProgram)global::Uno.Runtime.Implementation.Internal.BundleRegistry.Get(46));
				_drawTextureCorners = new GLDrawCall((GLProgram)global::Uno.Runtime.Implementation.Internal.BundleRegistry.Get(47));
				_drawTextureCross = new GLDrawCall((GLProgram)global::Uno.Runtime.Implementation.Internal.BundleRegistry.Get(48));
				_drawSolidCorners = new GLDrawCall((GLProgram)global::Uno.Runtime.Implementation.Internal.BundleRegistry.Get(49));
				_drawSolidCross = new GLDrawCall((GLProgram)global::Uno.Runtime.Implementation.Internal.BundleRegistry.Get(50));
			}

			static float4[] StopColors(Uno.Drawing.GradientStop[] stops)
			{
				// The length is at least 1, so the uniform array is never empty. Zero stops yield
				// one default color; three stops yield three colors in the order given.
				float4[] xs = new float4[global::System.Math.Max(stops.Length, 1)];
				for (int i = 0; i < stops.Length; ++i)
					xs[i] = stops[i].Color;
				return xs;
			}

			static float[] StopOffsets(Uno.Drawing.GradientStop[] stops)
			{
				// Uses the same padding as StopColors. Offsets are copied in the order of the
				// stops passed in, which the caller takes from SortedStops.
				float[] xs = new float[global::System.Math.Max(stops.Length, 1)];
				for (int i = 0; i < stops.Length; ++i)
					xs[i] = stops[i].Offset;
				return xs;
			}

			/// <summary>
			/// All GPU resources are built eagerly here, so constructing this class performs the
			/// buffer uploads and program lookups.
			/// </summary>
			public RoundedRectangleImpl()
			{
				init_DrawCalls();
			}
		}
	}
}
