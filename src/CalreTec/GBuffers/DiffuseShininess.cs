/*
 * Renders one pass into a pooled RGBA framebuffer: Begin locks and clears it and pushes the pass
 * and target, End flushes and pops them in reverse order, and EndFrame returns the framebuffer to
 * the pool.
 */
using Uno.Graphics;
using Uno.Scenes;

namespace Lorsara.CalreTec.GBuffers
{
	class DiffuseShininess
	{
		readonly DiffuseShininessPass _diffuseShininessPass = new DiffuseShininessPass();
		Framebuffer _framebuffer;

		public Texture2D Texture { get { return _framebuffer.ColorBuffer; } }
		public Framebuffer Framebuffer { get { return _framebuffer; } }

		public void Begin()
		{
			_framebuffer = FramebufferPool.Lock(
				clearBuffers: true,
				format: Format.RGBA);

			Context.PushPass(_diffuseShininessPass);
			Context.PushRenderTarget(_framebuffer, true);
			Context.Clear(Uno.Application.Current.ClearColor, 1);
		}

		public void End()
		{
			Context.Flush();
			Context.PopRenderTarget();
			Context.PopPass();
		}

		public void EndFrame()
		{
			FramebufferPool.Release(_framebuffer);
		}
	}
}
