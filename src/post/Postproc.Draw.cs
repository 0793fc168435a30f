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
			if (postProc == 1)
			{
				var currentSize 	= Context.Viewport.Size;
				var target    		= Uno.Scenes.FramebufferPool.Lock(currentSize, Uno.Graphics.Format.RGBA, true);
				Context.PushRenderTarget(target,true);
				Context.Clear(new Uno.Float4(ClearColor,1),1);
						
				base.OnDraw();
				
				Context.PopRenderTarget();
							
				_draw_e7f372db.LineWidth = 1;
				_draw_e7f372db.Use();
				_draw_e7f372db.Attrib(0, VertexAttributeType.Float2, OnDraw_VertexData_e7f372db_2_5_3, 8, 0);
				_draw_e7f372db.Uniform(1, this.SinFreq);
				_draw_e7f372db.Uniform(2, this.SinNoise);
				_draw_e7f372db.Uniform(3, this.SinAmp);
				_draw_e7f372db.Uniform(4, Uno.Math.Pow(this.SinFreq, 3));
				_draw_e7f372db.Uniform(5, (this.SinRoll * (float) Application.Current.FrameTime));
				_draw_e7f372db.Sampler(6, target.ColorBuffer, SamplerState.NearestClamp);
				_draw_e7f372db.Sampler(7, Uno.Runtime.Implementation.Internal.BundleRegistry.Get(8) as Texture2D);
				_draw_e7f372db.Draw(6, IndexType.UShort, OnDraw_VertexData_e7f372db_2_5_2);
				FramebufferPool.Release(target);
			}
			else
				base.OnDraw();
		
			if (Alpha > 1e-2)
			{
				_draw_e7f372fa.BlendEnabled = true;
				_draw_e7f372fa.BlendSrcRgb = BlendOperand.One;
				_draw_e7f372fa.BlendSrcAlpha = BlendOperand.One;
				_draw_e7f372fa.BlendDstRgb = BlendOperand.OneMinusSourceAlpha;
				_draw_e7f372fa.BlendDstAlpha = BlendOperand.OneMinusSourceAlpha;
				_draw_e7f372fa.DepthTestEnabled = false;
				_draw_e7f372fa.LineWidth = 1;
				_draw_e7f372fa.Use();
				_draw_e7f372fa.Attrib(0, VertexAttributeType.Float2, OnDraw_VertexData_e7f372fa_2_5_3, 8, 0);
				_draw_e7f372fa.Uniform(1, this.Alpha - Uno.Math.Abs(Uno.Math.Sin((float) Application.Current.FrameTime * 35.3f) * Uno.Math.Cos((float) Application.Current.FrameTime * 24.3f) * Flicker));
				_draw_e7f372fa.Sampler(2, textures[index]);
				_draw_e7f372fa.Draw(6, IndexType.UShort, OnDraw_VertexData_e7f372fa_2_5_2);
			}
			
			if (OverlayColor.W > 0.0f)
			{
				var f = (float) Application.Current.FrameTime;
			
				_draw_e7f3731d.BlendEnabled = true;
				_draw_e7f3731d.BlendSrcRgb = BlendOperand.One;
				_draw_e7f3731d.BlendDstRgb = BlendOperand.OneMinusSourceAlpha;
				_draw_e7f3731d.DepthTestEnabled = false;
				_draw_e7f3731d.LineWidth = 1;
				_draw_e7f3731d.Use();
				_draw_e7f3731d.Attrib(0, VertexAttributeType.Float2, OnDraw_VertexData_e7f3731d_2_5_3, 8, 0);
				_draw_e7f3731d.Uniform(1, new Float4(OverlayColor.X, OverlayColor.Y, OverlayColor.Z, OverlayColor.W - Uno.Math.Abs(Uno.Math.Sin(f * 35.3f) * Uno.Math.Cos(f * 24.3f) * OverlayFlicker)));
				_draw_e7f3731d.Draw(6, IndexType.UShort, OnDraw_VertexData_e7f3731d_2_5_2);
			}
			
			_draw_e7f3733c.BlendEnabled = true;
			_draw_e7f3733c.BlendSrcRgb = BlendOperand.Zero;
			_draw_e7f3733c.BlendDstRgb = BlendOperand.SourceColor;
			_draw_e7f3733c.DepthTestEnabled = false;
			_draw_e7f3733c.LineWidth = 1;
			_draw_e7f3733c.Use();
			_draw_e7f3733c.Attrib(0, VertexAttributeType.Float2, OnDraw_VertexData_e7f3733c_2_5_3, 8, 0);
			_draw_e7f3733c.Uniform(1, this.ScanAlpha);
			_draw_e7f3733c.Sampler(2, scanlines, SamplerState.NearestClamp);
			_draw_e7f3733c.Draw(6, IndexType.UShort, OnDraw_VertexData_e7f3733c_2_5_2);
			
			_draw_e7f3735f.BlendEnabled = true;
			_draw_e7f3735f.BlendSrcRgb = BlendOperand.Zero;
			_draw_e7f3735f.BlendDstRgb = BlendOperand.SourceColor;
			_draw_e7f3735f.DepthTestEnabled = false;
			_draw_e7f3735f.LineWidth = 1;
			_draw_e7f3735f.Use();
			_draw_e7f3735f.Attrib(0, VertexAttributeType.Float2, OnDraw_VertexData_e7f3735f_2_5_3, 8, 0);
			_draw_e7f3735f.Sampler(1, vignette);
			_draw_e7f3735f.Draw(6, IndexType.UShort, OnDraw_VertexData_e7f3735f_2_5_2);
		}
	}
}
