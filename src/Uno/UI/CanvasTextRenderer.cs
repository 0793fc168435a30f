/*
 * Renders text by having CanvasTextRendererImpl rasterize lines into a bitmap, uploading that
 * bitmap to a texture and drawing it as one blended quad. Pixel size is always fontSize times
 * absoluteZoom. Calls must run BeginRendering, then DrawLine for each line, then EndRendering,
 * because they share the zoom, origin, color and bitmap size fields.
 */
using Uno.Content.Fonts;
using Uno.Graphics;
using Uno.Scenes;
using Uno.Runtime.Implementation.Internal;
using Uno.Runtime.Implementation.ShaderBackends.OpenGL;

namespace Uno.UI
{
	sealed class CanvasTextRenderer : ITextRenderer
	{
		readonly FontFace _fontFace;
		readonly CanvasTextRendererHandle _handle;
		/// <summary>
		/// -1 matches no positive size, so the first SetPixelSize always forwards to
		/// UpdateFontSize.
		/// </summary>
		float _pixelSize = -1;

		float _absoluteZoom;
		Float2 _origin;
		Float4 _color;
		int _width;
		int _height;

		GLDrawCall _draw;
		VertexBuffer _vertices;
		IndexBuffer _indices;
		Texture2D _texture;

		public CanvasTextRenderer(FontFace fontFace)
		{
			_fontFace = fontFace;
			_handle = CanvasTextRendererImpl.Create(fontFace != null ? fontFace.Name : null);
		}

		public FontFace FontFace
		{
			get { return _fontFace; }
		}

		void SetPixelSize(float pixelSize)
		{
			if (_pixelSize == pixelSize)
				return;
			_pixelSize = pixelSize;
			CanvasTextRendererImpl.UpdateFontSize(_handle, pixelSize);
		}

		public float GetLineHeight(float fontSize)
		{
			return fontSize;
		}

		public Float2 MeasureString(float fontSize, float absoluteZoom, string s)
		{
			SetPixelSize(fontSize * absoluteZoom);
			return new Float2(CanvasTextRendererImpl.MeasureStringVirtual(_handle, s ?? string.Empty), GetLineHeight(fontSize) * absoluteZoom);
		}

		public void BeginRendering(float fontSize, float absoluteZoom, Float2 origin, Float2 size, Float4 color, int maxTextLength)
		{
			_absoluteZoom = absoluteZoom;
			_origin = origin;
			_color = color;
			// Bitmap size in pixels, rounded up: width 100.2 at zoom 2 is 200.4, which gives 201.
			_width = (int)Math.Ceil(size.X * absoluteZoom);
			_height = (int)Math.Ceil(size.Y * absoluteZoom);
			// Stored directly because the size reaches the rasterizer through BeginRendering; a
			// later MeasureString at the same size then skips UpdateFontSize.
			_pixelSize = fontSize * absoluteZoom;
			CanvasTextRendererImpl.BeginRendering(_handle, _width, _height, _pixelSize);
		}

		public void DrawLine(float x, float y, string line)
		{
			CanvasTextRendererImpl.DrawText(_handle, x * _absoluteZoom, y * _absoluteZoom, line);
		}

		public void EndRendering()
		{
			var bitmap = CanvasTextRendererImpl.EndRendering(_handle, _width, _height);
			if (bitmap.Size.X < 1 || bitmap.Size.Y < 1)
				return;
			// The texture is reused while the bitmap size stays the same; when the size differs,
			// the old texture is disposed and replaced.
			if (_texture == null || _texture.Size != bitmap.Size)
			{
				if (_texture != null)
					_texture.Dispose();
				_texture = new Texture2D(bitmap.Size, bitmap.Format, false);
			}
			_texture.Update(bitmap.Data);
			Blit(_texture);
		}

		void Blit(Texture2D texture)
		{
			if (_draw == null)
			{
				// Unit quad corners, drawn as two triangles by indices 0,1,2 and 2,3,0; built on
				// the first blit only.
				Float2[] position = new Float2[] { new Float2(0f, 0f), new Float2(1f, 0f), new Float2(1f, 1f), new Float2(0f, 1f) };
				ushort[] tris = new ushort[] { 0, 1, 2, 2, 3, 0 };
				_vertices = new VertexBuffer(BufferConverters.ToBuffer(position), BufferUsage.None);
				_indices = new IndexBuffer(BufferConverters.ToBuffer(tris), BufferUsage.None);
				_draw = new GLDrawCall((GLProgram)BundleRegistry.Get(55));
			}

			_draw.BlendEnabled = true;
			_draw.BlendSrcRgb = BlendOperand.SrcAlpha;
			_draw.BlendDstRgb = BlendOperand.InvSrcAlpha;
			_draw.BlendDstAlpha = BlendOperand.InvSrcAlpha;
			_draw.DepthTestEnabled = false;
			_draw.Use();
			_draw.Attrib(0, VertexAttributeType.Float2, _vertices, 8, 0);
			// Each axis gets the texture size in pixels, the origin scaled by zoom and the virtual
			// resolution scaled by zoom, so placement is computed in zoomed pixels.
			_draw.Uniform(1, (float)texture.Size.X);
			_draw.Uniform(2, _origin.X * _absoluteZoom);
			_draw.Uniform(3, Context.VirtualResolution.X * _absoluteZoom);
			_draw.Uniform(4, (float)texture.Size.Y);
			_draw.Uniform(5, _origin.Y * _absoluteZoom);
			_draw.Uniform(6, Context.VirtualResolution.Y * _absoluteZoom);
			_draw.Uniform(7, _color.XYZ);
			_draw.Sampler(8, texture, SamplerState.LinearClamp);
			_draw.Draw(6, IndexType.UShort, _indices);
		}
	}
}
