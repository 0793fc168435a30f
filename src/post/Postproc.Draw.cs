/*
 * Draws the node's children, then layers effects on top in a fixed order. When postProc is 1, the
 * children render into a pooled viewport-sized target that is then drawn through a distortion
 * program; otherwise they draw straight to the current target. An image overlay and a colour
 * overlay follow only when their alpha is above a threshold, and the scanlines and vignette are
 * drawn every frame.
 */
using Uno;
using Uno.Designer;
using Uno.Scenes;
using Uno.Graphics;

namespace Zenladex
{
	partial class Postproc {
		Texture2D[] textures;
		Texture2D vignette, scanlines;

		protected override void OnDraw() {
			// This is an exact float comparison: only a value of exactly 1 enables this path, so
			// 0.5 or 0.99 draws the children directly.
			if (postProc == 1)
			{
				var currentSize 	= Context.Viewport.Size;
				var target    		= Uno.Scenes.FramebufferPool.Lock(currentSize, Uno.Graphics.Format.RGBA, true);
				Context.PushRenderTarget(target,true);
				Context.Clear(new Uno.Float4(ClearColor,1),1);
						
				base.OnDraw();
				
				// The target is popped before the distortion draw, so the quad lands on whatever
				// target was active before while sampling the children's image.
				Context.PopRenderTarget();
							
				_drawDistortion.LineWidth = 1;
				_drawDistortion.Use();
				_drawDistortion.Attrib(0, VertexAttributeType.Float2, _distortionVertices, 8, 0);
				_drawDistortion.Uniform(1, this.SinFreq);
				_drawDistortion.Uniform(2, this.SinNoise);
				_drawDistortion.Uniform(3, this.SinAmp);
				// Uniform 4 is SinFreq cubed, e.g. 2 becomes 8, and uniform 5 grows with frame
				// time at SinRoll's rate and sign.
				_drawDistortion.Uniform(4, Uno.Math.Pow(this.SinFreq, 3));
				_drawDistortion.Uniform(5, (this.SinRoll * (float) Application.Current.FrameTime));
				_drawDistortion.Sampler(6, target.ColorBuffer, SamplerState.NearestClamp);
				_drawDistortion.Sampler(7, Uno.Runtime.Implementation.Internal.BundleRegistry.Get(8) as Texture2D);
				_drawDistortion.Draw(6, IndexType.UShort, _distortionIndices);
				// The target is released only after the draw that samples its colour buffer has
				// been issued.
				FramebufferPool.Release(target);
			}
			else
				base.OnDraw();
		
			if (Alpha > 1e-2)
			{
				_drawImageOverlay.BlendEnabled = true;
				_drawImageOverlay.BlendSrcRgb = BlendOperand.One;
				_drawImageOverlay.BlendSrcAlpha = BlendOperand.One;
				_drawImageOverlay.BlendDstRgb = BlendOperand.OneMinusSourceAlpha;
				_drawImageOverlay.BlendDstAlpha = BlendOperand.OneMinusSourceAlpha;
				_drawImageOverlay.DepthTestEnabled = false;
				_drawImageOverlay.LineWidth = 1;
				_drawImageOverlay.Use();
				_drawImageOverlay.Attrib(0, VertexAttributeType.Float2, _imageOverlayVertices, 8, 0);
				// Flicker subtracts |sin(35.3t)·cos(24.3t)|·Flicker, so with Alpha 0.8 and Flicker
				// 0.2 the value sent moves between 0.6 and 0.8.
				_drawImageOverlay.Uniform(1, this.Alpha - Uno.Math.Abs(Uno.Math.Sin((float) Application.Current.FrameTime * 35.3f) * Uno.Math.Cos((float) Application.Current.FrameTime * 24.3f) * Flicker));
				_drawImageOverlay.Sampler(2, textures[index]);
				_drawImageOverlay.Draw(6, IndexType.UShort, _imageOverlayIndices);
			}
			
			if (OverlayColor.W > 0.0f)
			{
				var f = (float) Application.Current.FrameTime;
			
				_drawColorOverlay.BlendEnabled = true;
				_drawColorOverlay.BlendSrcRgb = BlendOperand.One;
				_drawColorOverlay.BlendDstRgb = BlendOperand.OneMinusSourceAlpha;
				_drawColorOverlay.DepthTestEnabled = false;
				_drawColorOverlay.LineWidth = 1;
				_drawColorOverlay.Use();
				_drawColorOverlay.Attrib(0, VertexAttributeType.Float2, _colorOverlayVertices, 8, 0);
				_drawColorOverlay.Uniform(1, new Float4(OverlayColor.X, OverlayColor.Y, OverlayColor.Z, OverlayColor.W - Uno.Math.Abs(Uno.Math.Sin(f * 35.3f) * Uno.Math.Cos(f * 24.3f) * OverlayFlicker)));
				_drawColorOverlay.Draw(6, IndexType.UShort, _colorOverlayIndices);
			}
			
			_drawScanlines.BlendEnabled = true;
			// The Zero and SourceColor blend factors multiply the existing image by the program's
			// output colour.
			_drawScanlines.BlendSrcRgb = BlendOperand.Zero;
			_drawScanlines.BlendDstRgb = BlendOperand.SourceColor;
			_drawScanlines.DepthTestEnabled = false;
			_drawScanlines.LineWidth = 1;
			_drawScanlines.Use();
			_drawScanlines.Attrib(0, VertexAttributeType.Float2, _scanlinesVertices, 8, 0);
			_drawScanlines.Uniform(1, this.ScanAlpha);
			_drawScanlines.Sampler(2, scanlines, SamplerState.NearestClamp);
			_drawScanlines.Draw(6, IndexType.UShort, _scanlinesIndices);
			
			_drawVignette.BlendEnabled = true;
			_drawVignette.BlendSrcRgb = BlendOperand.Zero;
			_drawVignette.BlendDstRgb = BlendOperand.SourceColor;
			_drawVignette.DepthTestEnabled = false;
			_drawVignette.LineWidth = 1;
			_drawVignette.Use();
			_drawVignette.Attrib(0, VertexAttributeType.Float2, _vignetteVertices, 8, 0);
			_drawVignette.Sampler(1, vignette);
			_drawVignette.Draw(6, IndexType.UShort, _vignetteIndices);
		}
	}
}
