/*
 * Draws a blurred copy of an element as an underlay. Render first draws the element's visual cache
 * into a padded framebuffer (bg), then runs eight blur passes that alternate horizontal and
 * vertical, some of them downsampling. It then draws the final texture shifted by the offset. Only
 * DropShadow instances reach the draw call. Framebuffers are kept in fields and reused while their
 * size still matches. The BlurAmount and Offset setters call OnRenderingChanged.
 */
using Uno.Scenes;
using Uno.Runtime.Implementation.ShaderBackends.OpenGL;
using Uno.Runtime.Implementation.Internal;
using Uno.Graphics;

namespace Uno.UI.Effects
{
	public abstract class BlurBase : Effect
	{
		float _blurAmount;
		/// <summary>
		/// The padding is 64 units per unit of BlurAmount on each axis, so the clamped range 0..2
		/// gives 0..128. For example, the default amount of 0.1 gives 6.4.
		/// </summary>
		Float2 Padding { get { return new Float2(64) * BlurAmount; } }

		public override bool ExtendsRenderBounds
		{
			get { return true; }
		}
		public override Rect RenderBounds
		{
			get
			{
				// Half of the padding extends the bounds before the element's origin. With
				// BlurAmount 1, p is 32 on each axis.
				Float2 p = Padding / 2f;
				return new Rect(-p.X, -p.Y, Element.ActualSize.X + p.X, Element.ActualSize.Y + p.Y);
			}
		}

		/// <summary>
		/// bg holds the padded copy of the element, b1..b7 are the intermediate passes, and blur
		/// holds the final result that BlitBlur samples.
		/// </summary>
		CacheFramebuffer blur, bg, b1, b2, b3, b4, b5, b6, b7;
		protected float BlurAmount
		{
			get { return _blurAmount; }
			set
			{
				// Values are clamped to 0..2, and OnRenderingChanged fires on every set, even when
				// the value is unchanged.
				_blurAmount = Math.Clamp(value, 0, 2);
				OnRenderingChanged();
			}
		}

		Float2 _offset;
		protected Float2 Offset
		{
			set
			{
				// Rendering is only invalidated on a real change. There is no getter, so readers
				// use _offset.
				if (_offset != value) {
					_offset = value;
					OnRenderingChanged();
				}
			}
		}

		public override void Render(IVisualCache original, Float2 origin)
		{
			// The order matters. The blur chain reads bg's color buffer, and BlitBlur subtracts
			// half the padding to undo the Padding/2 shift used when filling bg.
			BlitToBg(original, origin);
			PinAndValidateBlur();
			BlitBlur(Element.GetActualPosition(origin) - Padding / 2f);
		}

		void BlitToBg(IVisualCache original, Float2 origin)
		{
			// The cached texture is in pixels, so the padding is scaled by AbsoluteZoom. bg is
			// recreated only when the rounded width or height changes.
			int wd = (int)(original.Texture.Size.X + Padding.X * Element.AbsoluteZoom);
			int hd = (int)(original.Texture.Size.Y + Padding.Y * Element.AbsoluteZoom);
			if ((bg == null || bg.Width != wd || bg.Height != hd))
			{
				if (bg != null)
					bg.Dispose();
				bg = new CacheFramebuffer(wd, hd, Format.RGBA8888, FramebufferFlags.None);
			}
			bg.Pin();
			Context.PushRenderTarget(bg.Framebuffer, keepContent: true);
			Context.Clear(new Float4(0), 1);
			// The element is drawn at half the padding minus its own position, which leaves an
			// empty margin on every side for the blur to spread into.
			Compositor.Singleton.Render(Element, original, Padding / 2f - Element.GetActualPosition(new Float2(0)));
			Context.PopRenderTarget();
		}

		void PinAndValidateBlur()
		{
			// Passes 1–2 shrink each axis by max(1, 2·zoom·amount), and passes 5–6 shrink by
			// max(1, 3·amount). At zoom 1 and amount 1, the first two passes halve the size and
			// the next pair shrinks it by a further 3. At the default of 0.1, both factors stay 1,
			// so no downsampling happens.
			b1 = BlurHorizontal(bg.Framebuffer.ColorBuffer, Math.Max(1, 2 * Element.AbsoluteZoom * BlurAmount), b1);
			b2 = BlurVertical(b1.Framebuffer.ColorBuffer, Math.Max(1, 2 * Element.AbsoluteZoom * BlurAmount), b2);
			b3 = BlurHorizontal(b2.Framebuffer.ColorBuffer, 1, b3);
			b4 = BlurVertical(b3.Framebuffer.ColorBuffer, 1, b4);
			b5 = BlurHorizontal(b4.Framebuffer.ColorBuffer, Math.Max(1, 3 * BlurAmount), b5);
			b6 = BlurVertical(b5.Framebuffer.ColorBuffer, Math.Max(1, 3 * BlurAmount), b6);
			b7 = BlurHorizontal(b6.Framebuffer.ColorBuffer, 1, b7);
			blur = BlurVertical(b7.Framebuffer.ColorBuffer, 1, blur);
			// Once the final pass has read them, the intermediates are released with
			// Unpin(dispose: true). bg and blur are left pinned.
			b1.Unpin(dispose: true);
			b2.Unpin(dispose: true);
			b3.Unpin(dispose: true);
			b4.Unpin(dispose: true);
			b5.Unpin(dispose: true);
			b6.Unpin(dispose: true);
			b7.Unpin(dispose: true);
		}

		void BlitBlur(Float2 origin)
		{
			if (blur == null)
				return;
			// The offset is applied after the padding compensation, so it moves the whole blurred
			// image.
			origin += _offset;
			if (this is DropShadow)
			{
				// Standard alpha blending draws the shadow over whatever is already in the target.
				_drawBlitBlur.BlendEnabled = true;
				_drawBlitBlur.BlendSrcRgb = BlendOperand.SrcAlpha;
				_drawBlitBlur.BlendDstRgb = BlendOperand.InvSrcAlpha;
				_drawBlitBlur.BlendDstAlpha = BlendOperand.InvSrcAlpha;
				_drawBlitBlur.DepthTestEnabled = false;
				_drawBlitBlur.LineWidth = 1.0f;
				// The shader receives the bg size divided by ResolutionMultiplier, the origin, the
				// virtual resolution, the colour alpha, the multiplier and the RGB. Because the
				// size is taken from bg, the downsampled blur texture is stretched over the full
				// padded area.
				_drawBlitBlur.Use(); _drawBlitBlur.Attrib(0, VertexAttributeType.Float2, _blitBlurVertices, 8, 0); _drawBlitBlur.Uniform(1, (bg.Framebuffer.Size / Context.ResolutionMultiplier).X); _drawBlitBlur.Uniform(2, origin.X); _drawBlitBlur.Uniform(3, Context.VirtualResolution.X); _drawBlitBlur.Uniform(4, (bg.Framebuffer.Size / Context.ResolutionMultiplier).Y); _drawBlitBlur.Uniform(5, origin.Y); _drawBlitBlur.Uniform(6, Context.VirtualResolution.Y); _drawBlitBlur.Uniform(7, ((DropShadow)this).Color.W); _drawBlitBlur.Uniform(8, ((DropShadow)this).Multiplier); _drawBlitBlur.Uniform(9, new Float3(((DropShadow)this).Color.X, ((DropShadow)this).Color.Y, ((DropShadow)this).Color.Z)); _drawBlitBlur.Sampler(10, blur.Framebuffer.ColorBuffer, SamplerState.LinearClamp);
// Six ushort indices draw the unit quad as two triangles.
_drawBlitBlur.Draw(6, IndexType.UShort, _blitBlurIndices);
			}
		}

		CacheFramebuffer BlurHorizontal(Texture2D tex, float h, CacheFramebuffer fb)
		{
			// The width is divided by the factor and truncated. A 200 px texture with h = 1.6
			// gives 125 px.
			int wd = (int)(tex.Size.X / h);
			int hd = tex.Size.Y;
			if ((fb == null || fb.Width != wd || fb.Height != hd))
			{
				if (fb != null)
					fb.Dispose();
				fb = new CacheFramebuffer(wd, hd, Format.RGBA8888, FramebufferFlags.None);
			}
			// The framebuffer is pinned while in use and returned so the caller's field keeps the
			// reused or new buffer.
			fb.Pin();
			Context.PushRenderTarget(fb.Framebuffer, keepContent: true);
			Context.Clear(new Float4(0), 1);
			DirectionalBlur(tex, new Float2(1, 0));
			Context.PopRenderTarget();
			return fb;
		}

		CacheFramebuffer BlurVertical(Texture2D tex, float h, CacheFramebuffer fb)
		{
			int wd = tex.Size.X;
			int hd = (int)(tex.Size.Y / h);
			if ((fb == null || fb.Width != wd || fb.Height != hd))
			{
				if (fb != null)
					fb.Dispose();
				fb = new CacheFramebuffer(wd, hd, Format.RGBA8888, FramebufferFlags.None);
			}
			fb.Pin();
			Context.PushRenderTarget(fb.Framebuffer, keepContent: true);
			Context.Clear(new Float4(0), 1);
			DirectionalBlur(tex, new Float2(0, 1));
			Context.PopRenderTarget();
			return fb;
		}

		void DirectionalBlur(Texture2D tex, Float2 dir)
		{
			// The step is one texel in the given direction, scaled by √BlurAmount. With amount
			// 0.25 on a 100 px texture, that is 0.01 × 0.5 = 0.005. Two multiples of this step are
			// passed to the shader as uniforms 1 and 2.
			var d = new Float2(dir.X / tex.Size.X, dir.Y / tex.Size.Y) * Math.Sqrt(BlurAmount);
			{
				_drawDirectionalBlur.DepthTestEnabled = false;
				_drawDirectionalBlur.LineWidth = 1.0f;
				_drawDirectionalBlur.Use(); _drawDirectionalBlur.Attrib(0, VertexAttributeType.Float2, _directionalBlurVertices, 8, 0); _drawDirectionalBlur.Uniform(1, d * 1.407333f); _drawDirectionalBlur.Uniform(2, d * 3.294215f); _drawDirectionalBlur.Sampler(3, tex, SamplerState.LinearClamp);
_drawDirectionalBlur.Draw(6, IndexType.UShort, _directionalBlurIndices);
			}
		}

void init_DrawCalls()
{
{
// Both draw calls use this unit quad, with triangles 0‑1‑2 and 2‑3‑0, but each gets its own
// buffers.
Float2[] position = new Float2[] { new Float2(0f, 0f), new Float2(1f, 0f), new Float2(1f, 1f), new Float2(0f, 1f) };
ushort[] tris = new ushort[] { 0, 1, 2, 2, 3, 0 };
_blitBlurIndices = new IndexBuffer(BufferConverters.ToBuffer(tris), BufferUsage.None);
_blitBlurVertices = new VertexBuffer(BufferConverters.ToBuffer(position), BufferUsage.None);
_directionalBlurIndices = new IndexBuffer(BufferConverters.ToBuffer(tris), BufferUsage.None);
_directionalBlurVertices = new VertexBuffer(BufferConverters.ToBuffer(position), BufferUsage.None);
_drawBlitBlur = new GLDrawCall((GLProgram)BundleRegistry.Get(37));
_drawDirectionalBlur = new GLDrawCall((GLProgram)BundleRegistry.Get(38));
}
}

		IndexBuffer _blitBlurIndices;
		VertexBuffer _blitBlurVertices;
		IndexBuffer _directionalBlurIndices;
		VertexBuffer _directionalBlurVertices;
		GLDrawCall _drawBlitBlur;

		GLDrawCall _drawDirectionalBlur;
		protected BlurBase()
        {
			// The default amount is assigned directly, skipping the clamp and OnRenderingChanged.
			// init_DrawCalls runs here, so the buffers and programs exist before the first Render.
			_blurAmount = 0.1f;

			_offset = new Float2(0);
			init_DrawCalls();
		}

	}
}
