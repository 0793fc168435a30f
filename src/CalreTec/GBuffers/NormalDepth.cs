/*
 * Uses the same Begin, End and EndFrame cycle as the diffuse buffer, but Begin also captures
 * frustum corners from the current camera and clears to a packed normal and depth value.
 */
using Uno.Graphics;
using Uno.Scenes;

namespace Lorsara.CalreTec.GBuffers
{
	class NormalDepth
	{
		readonly NormalDepthPass _normalDepthPass = new NormalDepthPass();
		FrustumCorners _frustumCorners;
		Framebuffer _framebuffer;

		public Uno.Float4x4 NearCorners { get { return _frustumCorners.NearCorners; } } 
		public Uno.Float4x4 FarCorners { get { return _frustumCorners.FarCorners; } } 
		public Texture2D Texture { get { return _framebuffer.ColorBuffer; } }

		public void Begin()
		{
			_frustumCorners = new FrustumCorners(Context.Camera.Frustum.InverseProjection);

			_framebuffer = FramebufferPool.Lock(
				clearBuffers: true,
				format: Format.RGBA);

			Context.PushPass(_normalDepthPass);
			Context.PushRenderTarget(_framebuffer, true);
			// The clear value packs normal (0,0,1) with depth 0.99999, so pixels that nothing
			// draws over still hold that packed default.
			Context.Clear(BufferPacker.PackNormalDepth(new Uno.Float3(0,0,1), 0.99999f), 1);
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
