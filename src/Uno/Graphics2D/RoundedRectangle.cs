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
		static RoundedRectangleImpl _singleton;

		public static void Draw(float2 position, float2 size, float4 color, float cornerRadius)
		{
			Draw(position, size, new Uno.Drawing.SolidColor(color), cornerRadius);
		}

		public static void Draw(float2 position, float2 size, Uno.Drawing.Brush brush, float cornerRadius)
		{
			if (_singleton == null)
				_singleton = new RoundedRectangleImpl();

			_singleton.Draw(Math.Floor(position + 0.5f), Math.Floor(size + 0.5f), brush, cornerRadius);
		}

		class RoundedRectangleImpl
		{
			Uno.Graphics.VertexBuffer Draw_v_2f05069f_6_1_1;
			float4[] Draw_verts_2f05069f_6_0_12;
			Uno.Graphics.VertexBuffer Draw_v_2f05069e_7_1_1;
			float4[] Draw_verts_2f05069e_7_0_12;
			Uno.Graphics.VertexBuffer Draw_v_2f05067c_6_1_1;
			Uno.Graphics.VertexBuffer Draw_v_2f05067d_7_1_1;
			Uno.Graphics.VertexBuffer Draw_v_2f05065d_6_1_1;
			Uno.Graphics.VertexBuffer Draw_v_2f05065c_7_1_1;
			Uno.Graphics.VertexBuffer Draw_v_2f050742_6_1_1;
			Uno.Graphics.VertexBuffer Draw_v_2f050743_7_1_1;
			GLDrawCall _draw_2f05069f;
			GLDrawCall _draw_2f05069e;
			GLDrawCall _draw_2f05067c;
			GLDrawCall _draw_2f05067d;
			GLDrawCall _draw_2f05065d;
			GLDrawCall _draw_2f05065c;
			GLDrawCall _draw_2f050742;
			GLDrawCall _draw_2f050743;

			internal void Draw(float2 position, float2 size, Uno.Drawing.Brush brush, float radius)
			{
				if ((brush as Lorsara.UIThemes.MobileBlue.GutterBrush) != null)
				{
					float h_4 = Math.Min(Math.Min(radius, size.X / 2f), size.Y / 2f);
					var srcRgb_ = Uno.Drawing.BlendModeHelpers.GetSrcRgb((brush as Lorsara.UIThemes.MobileBlue.GutterBrush).BlendMode);
					var srcAlpha_ = Uno.Drawing.BlendModeHelpers.GetSrcAlpha((brush as Lorsara.UIThemes.MobileBlue.GutterBrush).BlendMode);
					var dstRgb_ = Uno.Drawing.BlendModeHelpers.GetDstRgb((brush as Lorsara.UIThemes.MobileBlue.GutterBrush).BlendMode);
					var dstAlpha_ = Uno.Drawing.BlendModeHelpers.GetDstAlpha((brush as Lorsara.UIThemes.MobileBlue.GutterBrush).BlendMode);
					_draw_2f05069f.BlendEnabled = true;
					_draw_2f05069f.BlendSrcRgb = srcRgb_;
					_draw_2f05069f.BlendSrcAlpha = srcAlpha_;
					_draw_2f05069f.BlendDstRgb = dstRgb_;
					_draw_2f05069f.BlendDstAlpha = dstAlpha_;
					_draw_2f05069f.DepthTestEnabled = false;
					_draw_2f05069f.LineWidth = 1f;
					_draw_2f05069f.CullFace = Uno.Graphics.PolygonFace.None;
					_draw_2f05069f.Use();
					_draw_2f05069f.Attrib(0, Uno.Graphics.VertexAttributeType.Float4, Draw_v_2f05069f_6_1_1, 16, 0);
					_draw_2f05069f.Uniform(1, position);
					_draw_2f05069f.Uniform(2, size - h_4);
					_draw_2f05069f.Uniform(3, Uno.Scenes.Context.VirtualResolution);
					_draw_2f05069f.Uniform(4, size);
					_draw_2f05069f.Uniform(5, (brush as Lorsara.UIThemes.MobileBlue.GutterBrush).Split);
					_draw_2f05069f.Uniform(6, (brush as Lorsara.UIThemes.MobileBlue.GutterBrush).Right);
					_draw_2f05069f.Uniform(7, (brush as Lorsara.UIThemes.MobileBlue.GutterBrush).Left);
					_draw_2f05069f.Uniform(8, (brush as Lorsara.UIThemes.MobileBlue.GutterBrush).Opacity);
					_draw_2f05069f.Uniform(9, h_4);
					_draw_2f05069f.DrawArrays(Draw_verts_2f05069f_6_0_12.Length);
					_draw_2f05069e.BlendEnabled = true;
					_draw_2f05069e.BlendSrcRgb = srcRgb_;
					_draw_2f05069e.BlendSrcAlpha = srcAlpha_;
					_draw_2f05069e.BlendDstRgb = dstRgb_;
					_draw_2f05069e.BlendDstAlpha = dstAlpha_;
					_draw_2f05069e.DepthTestEnabled = false;
					_draw_2f05069e.LineWidth = 1f;
					_draw_2f05069e.CullFace = Uno.Graphics.PolygonFace.None;
					_draw_2f05069e.Use();
					_draw_2f05069e.Attrib(0, Uno.Graphics.VertexAttributeType.Float4, Draw_v_2f05069e_7_1_1, 16, 0);
					_draw_2f05069e.Uniform(1, size.X - h_4 * 2f);
					_draw_2f05069e.Uniform(2, size.Y - h_4 * 2f);
					_draw_2f05069e.Uniform(3, position);
					_draw_2f05069e.Uniform(4, Uno.Scenes.Context.VirtualResolution);
					_draw_2f05069e.Uniform(5, size);
					_draw_2f05069e.Uniform(6, (brush as Lorsara.UIThemes.MobileBlue.GutterBrush).Split);
					_draw_2f05069e.Uniform(7, (brush as Lorsara.UIThemes.MobileBlue.GutterBrush).Right);
					_draw_2f05069e.Uniform(8, (brush as Lorsara.UIThemes.MobileBlue.GutterBrush).Left);
					_draw_2f05069e.Uniform(9, (brush as Lorsara.UIThemes.MobileBlue.GutterBrush).Opacity);
					_draw_2f05069e.Uniform(10, h_4);
					_draw_2f05069e.DrawArrays(Draw_verts_2f05069e_7_0_12.Length);
				}
				else if ((brush as Uno.Drawing.LinearGradient) != null)
				{
					float cornerRadius_61 = Math.Min(Math.Min(radius, size.X / 2f), size.Y / 2f);
					var cstops = Draw_Colors_2f05067c_14_9_7((brush as Uno.Drawing.LinearGradient).SortedStops);
					var offsets = Draw_Offsets_2f05067c_14_8_9((brush as Uno.Drawing.LinearGradient).SortedStops);
					var srcRgb_ = Uno.Drawing.BlendModeHelpers.GetSrcRgb((brush as Uno.Drawing.LinearGradient).BlendMode);
					var srcAlpha_ = Uno.Drawing.BlendModeHelpers.GetSrcAlpha((brush as Uno.Drawing.LinearGradient).BlendMode);
					var dstRgb_ = Uno.Drawing.BlendModeHelpers.GetDstRgb((brush as Uno.Drawing.LinearGradient).BlendMode);
					var dstAlpha_ = Uno.Drawing.BlendModeHelpers.GetDstAlpha((brush as Uno.Drawing.LinearGradient).BlendMode);
					_draw_2f05067c.BlendEnabled = true;
					_draw_2f05067c.BlendSrcRgb = srcRgb_;
					_draw_2f05067c.BlendSrcAlpha = srcAlpha_;
					_draw_2f05067c.BlendDstRgb = dstRgb_;
					_draw_2f05067c.BlendDstAlpha = dstAlpha_;
					_draw_2f05067c.DepthTestEnabled = false;
					_draw_2f05067c.LineWidth = 1f;
					_draw_2f05067c.CullFace = Uno.Graphics.PolygonFace.None;
					_draw_2f05067c.Const(0, cstops.Length);
					_draw_2f05067c.Const(1, offsets.Length);
					_draw_2f05067c.Use();
					_draw_2f05067c.Attrib(2, Uno.Graphics.VertexAttributeType.Float4, Draw_v_2f05067c_6_1_1, 16, 0);
					_draw_2f05067c.Uniform(3, position);
					_draw_2f05067c.Uniform(4, size - cornerRadius_61);
					_draw_2f05067c.Uniform(5, Uno.Scenes.Context.VirtualResolution);
					_draw_2f05067c.Uniform(6, size);
					_draw_2f05067c.Uniform(7, (brush as Uno.Drawing.LinearGradient).EndPoint);
					_draw_2f05067c.Uniform(8, (brush as Uno.Drawing.LinearGradient).StartPoint);
					_draw_2f05067c.Uniform(9, cstops);
					_draw_2f05067c.Uniform(10, offsets);
					_draw_2f05067c.Uniform(11, (brush as Uno.Drawing.LinearGradient).Opacity);
					_draw_2f05067c.Uniform(12, cornerRadius_61);
					_draw_2f05067c.DrawArrays(Draw_verts_2f05069f_6_0_12.Length);
					_draw_2f05067d.BlendEnabled = true;
					_draw_2f05067d.BlendSrcRgb = srcRgb_;
					_draw_2f05067d.BlendSrcAlpha = srcAlpha_;
					_draw_2f05067d.BlendDstRgb = dstRgb_;
					_draw_2f05067d.BlendDstAlpha = dstAlpha_;
					_draw_2f05067d.DepthTestEnabled = false;
					_draw_2f05067d.LineWidth = 1f;
					_draw_2f05067d.CullFace = Uno.Graphics.PolygonFace.None;
					_draw_2f05067d.Const(0, cstops.Length);
					_draw_2f05067d.Const(1, offsets.Length);
					_draw_2f05067d.Use();
					_draw_2f05067d.Attrib(2, Uno.Graphics.VertexAttributeType.Float4, Draw_v_2f05067d_7_1_1, 16, 0);
					_draw_2f05067d.Uniform(3, size.X - cornerRadius_61 * 2f);
					_draw_2f05067d.Uniform(4, size.Y - cornerRadius_61 * 2f);
					_draw_2f05067d.Uniform(5, position);
					_draw_2f05067d.Uniform(6, Uno.Scenes.Context.VirtualResolution);
					_draw_2f05067d.Uniform(7, size);
					_draw_2f05067d.Uniform(8, (brush as Uno.Drawing.LinearGradient).EndPoint);
					_draw_2f05067d.Uniform(9, (brush as Uno.Drawing.LinearGradient).StartPoint);
					_draw_2f05067d.Uniform(10, cstops);
					_draw_2f05067d.Uniform(11, offsets);
					_draw_2f05067d.Uniform(12, (brush as Uno.Drawing.LinearGradient).Opacity);
					_draw_2f05067d.Uniform(13, cornerRadius_61);
					_draw_2f05067d.DrawArrays(Draw_verts_2f05069e_7_0_12.Length);
				}
				else if ((brush as Uno.Drawing.TextureFill) != null)
				{
					float cornerRadius_99 = Math.Min(Math.Min(radius, size.X / 2f), size.Y / 2f);
					var srcRgb_ = Uno.Drawing.BlendModeHelpers.GetSrcRgb((brush as Uno.Drawing.TextureFill).BlendMode);
					var srcAlpha_ = Uno.Drawing.BlendModeHelpers.GetSrcAlpha((brush as Uno.Drawing.TextureFill).BlendMode);
					var dstRgb_ = Uno.Drawing.BlendModeHelpers.GetDstRgb((brush as Uno.Drawing.TextureFill).BlendMode);
					var dstAlpha_ = Uno.Drawing.BlendModeHelpers.GetDstAlpha((brush as Uno.Drawing.TextureFill).BlendMode);
					_draw_2f05065d.BlendEnabled = true;
					_draw_2f05065d.BlendSrcRgb = srcRgb_;
					_draw_2f05065d.BlendSrcAlpha = srcAlpha_;
					_draw_2f05065d.BlendDstRgb = dstRgb_;
					_draw_2f05065d.BlendDstAlpha = dstAlpha_;
					_draw_2f05065d.DepthTestEnabled = false;
					_draw_2f05065d.LineWidth = 1f;
					_draw_2f05065d.CullFace = Uno.Graphics.PolygonFace.None;
					_draw_2f05065d.Const(0, !(brush as Uno.Drawing.TextureFill).RepeatHorizontally);
					_draw_2f05065d.Const(1, !(brush as Uno.Drawing.TextureFill).RepeatVertically);
					_draw_2f05065d.Const(2, (brush as Uno.Drawing.TextureFill).Texture == null);
					_draw_2f05065d.Use();
					_draw_2f05065d.Attrib(3, Uno.Graphics.VertexAttributeType.Float4, Draw_v_2f05065d_6_1_1, 16, 0);
					_draw_2f05065d.Uniform(4, position);
					_draw_2f05065d.Uniform(5, size - cornerRadius_99);
					_draw_2f05065d.Uniform(6, Uno.Scenes.Context.VirtualResolution);
					_draw_2f05065d.Uniform(7, size);
					_draw_2f05065d.Uniform(8, (brush as Uno.Drawing.TextureFill).Tint);
					_draw_2f05065d.Uniform(9, (brush as Uno.Drawing.TextureFill).Opacity);
					_draw_2f05065d.Uniform(10, cornerRadius_99);
					_draw_2f05065d.Sampler(11, (brush as Uno.Drawing.TextureFill).Texture, new Uno.Graphics.SamplerState((brush as Uno.Drawing.TextureFill).MinFilter, (brush as Uno.Drawing.TextureFill).MagFilter, Uno.Graphics.TextureAddressMode.Wrap));
					_draw_2f05065d.DrawArrays(Draw_verts_2f05069f_6_0_12.Length);
					_draw_2f05065c.BlendEnabled = true;
					_draw_2f05065c.BlendSrcRgb = srcRgb_;
					_draw_2f05065c.BlendSrcAlpha = srcAlpha_;
					_draw_2f05065c.BlendDstRgb = dstRgb_;
					_draw_2f05065c.BlendDstAlpha = dstAlpha_;
					_draw_2f05065c.DepthTestEnabled = false;
					_draw_2f05065c.LineWidth = 1f;
					_draw_2f05065c.CullFace = Uno.Graphics.PolygonFace.None;
					_draw_2f05065c.Const(0, !(brush as Uno.Drawing.TextureFill).RepeatHorizontally);
					_draw_2f05065c.Const(1, !(brush as Uno.Drawing.TextureFill).RepeatVertically);
					_draw_2f05065c.Const(2, (brush as Uno.Drawing.TextureFill).Texture == null);
					_draw_2f05065c.Use();
					_draw_2f05065c.Attrib(3, Uno.Graphics.VertexAttributeType.Float4, Draw_v_2f05065c_7_1_1, 16, 0);
					_draw_2f05065c.Uniform(4, size.X - cornerRadius_99 * 2f);
					_draw_2f05065c.Uniform(5, size.Y - cornerRadius_99 * 2f);
					_draw_2f05065c.Uniform(6, position);
					_draw_2f05065c.Uniform(7, Uno.Scenes.Context.VirtualResolution);
					_draw_2f05065c.Uniform(8, size);
					_draw_2f05065c.Uniform(9, (brush as Uno.Drawing.TextureFill).Tint);
					_draw_2f05065c.Uniform(10, (brush as Uno.Drawing.TextureFill).Opacity);
					_draw_2f05065c.Uniform(11, cornerRadius_99);
					_draw_2f05065c.Sampler(12, (brush as Uno.Drawing.TextureFill).Texture, new Uno.Graphics.SamplerState((brush as Uno.Drawing.TextureFill).MinFilter, (brush as Uno.Drawing.TextureFill).MagFilter, Uno.Graphics.TextureAddressMode.Wrap));
					_draw_2f05065c.DrawArrays(Draw_verts_2f05069e_7_0_12.Length);
				}
				else if ((brush as Uno.Drawing.SolidColor) != null)
				{
					float cornerRadius_129 = Math.Min(Math.Min(radius, size.X / 2f), size.Y / 2f);
					var srcRgb_ = Uno.Drawing.BlendModeHelpers.GetSrcRgb((brush as Uno.Drawing.SolidColor).BlendMode);
					var srcAlpha_ = Uno.Drawing.BlendModeHelpers.GetSrcAlpha((brush as Uno.Drawing.SolidColor).BlendMode);
					var dstRgb_ = Uno.Drawing.BlendModeHelpers.GetDstRgb((brush as Uno.Drawing.SolidColor).BlendMode);
					var dstAlpha_ = Uno.Drawing.BlendModeHelpers.GetDstAlpha((brush as Uno.Drawing.SolidColor).BlendMode);
					_draw_2f050742.BlendEnabled = true;
					_draw_2f050742.BlendSrcRgb = srcRgb_;
					_draw_2f050742.BlendSrcAlpha = srcAlpha_;
					_draw_2f050742.BlendDstRgb = dstRgb_;
					_draw_2f050742.BlendDstAlpha = dstAlpha_;
					_draw_2f050742.DepthTestEnabled = false;
					_draw_2f050742.LineWidth = 1f;
					_draw_2f050742.CullFace = Uno.Graphics.PolygonFace.None;
					_draw_2f050742.Use();
					_draw_2f050742.Attrib(0, Uno.Graphics.VertexAttributeType.Float4, Draw_v_2f050742_6_1_1, 16, 0);
					_draw_2f050742.Uniform(1, position);
					_draw_2f050742.Uniform(2, size - cornerRadius_129);
					_draw_2f050742.Uniform(3, Uno.Scenes.Context.VirtualResolution);
					_draw_2f050742.Uniform(4, new float4(new float3((brush as Uno.Drawing.SolidColor).Color.XYZ) * (brush as Uno.Drawing.SolidColor).Color.W * (brush as Uno.Drawing.SolidColor).Opacity, (brush as Uno.Drawing.SolidColor).Color.W * (brush as Uno.Drawing.SolidColor).Opacity));
					_draw_2f050742.Uniform(5, cornerRadius_129);
					_draw_2f050742.DrawArrays(Draw_verts_2f05069f_6_0_12.Length);
					_draw_2f050743.BlendEnabled = true;
					_draw_2f050743.BlendSrcRgb = srcRgb_;
					_draw_2f050743.BlendSrcAlpha = srcAlpha_;
					_draw_2f050743.BlendDstRgb = dstRgb_;
					_draw_2f050743.BlendDstAlpha = dstAlpha_;
					_draw_2f050743.DepthTestEnabled = false;
					_draw_2f050743.LineWidth = 1f;
					_draw_2f050743.CullFace = Uno.Graphics.PolygonFace.None;
					_draw_2f050743.Use();
					_draw_2f050743.Attrib(0, Uno.Graphics.VertexAttributeType.Float4, Draw_v_2f050743_7_1_1, 16, 0);
					_draw_2f050743.Uniform(1, size.X - cornerRadius_129 * 2f);
					_draw_2f050743.Uniform(2, size.Y - cornerRadius_129 * 2f);
					_draw_2f050743.Uniform(3, position);
					_draw_2f050743.Uniform(4, Uno.Scenes.Context.VirtualResolution);
					_draw_2f050743.Uniform(5, new float4(new float3((brush as Uno.Drawing.SolidColor).Color.XYZ) * (brush as Uno.Drawing.SolidColor).Color.W * (brush as Uno.Drawing.SolidColor).Opacity, (brush as Uno.Drawing.SolidColor).Color.W * (brush as Uno.Drawing.SolidColor).Opacity));
					_draw_2f050743.Uniform(6, cornerRadius_129);
					_draw_2f050743.DrawArrays(Draw_verts_2f05069e_7_0_12.Length);
				}
			}

			void init_DrawCalls()
			{
				float4[] verts_8 = new float4[24] {
					new float4(0f, 0f, 0f, 0f), new float4(0f, 1f, 0f, 0f), new float4(1f, 1f, 0f, 0f), 
					new float4(0f, 0f, 0f, 0f), new float4(1f, 1f, 0f, 0f), new float4(1f, 0f, 0f, 0f), 
					new float4(0f, 0f, 0f, 1f), new float4(0f, 1f, 0f, 1f), new float4(1f, 1f, 0f, 1f), 
					new float4(0f, 0f, 0f, 1f), new float4(1f, 1f, 0f, 1f), new float4(1f, 0f, 0f, 1f), 
					new float4(0f, 0f, 1f, 1f), new float4(0f, 1f, 1f, 1f), new float4(1f, 1f, 1f, 1f), 
					new float4(0f, 0f, 1f, 1f), new float4(1f, 1f, 1f, 1f), new float4(1f, 0f, 1f, 1f), 
					new float4(0f, 0f, 1f, 0f), new float4(0f, 1f, 1f, 0f), new float4(1f, 1f, 1f, 0f), 
					new float4(0f, 0f, 1f, 0f), new float4(1f, 1f, 1f, 0f), new float4(1f, 0f, 1f, 0f)};
				Draw_v_2f05069f_6_1_1 = new Uno.Graphics.VertexBuffer(global::Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer(verts_8), Uno.Graphics.BufferUsage.Immutable);
				Draw_verts_2f05069f_6_0_12 = verts_8;
				float4[] verts_13 = new float4[30] {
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
				Draw_v_2f05069e_7_1_1 = new Uno.Graphics.VertexBuffer(global::Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer(verts_13), Uno.Graphics.BufferUsage.Immutable);
				Draw_verts_2f05069e_7_0_12 = verts_13;
				Draw_v_2f05067c_6_1_1 = new Uno.Graphics.VertexBuffer(global::Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer(verts_8), Uno.Graphics.BufferUsage.Immutable);
				Draw_v_2f05067d_7_1_1 = new Uno.Graphics.VertexBuffer(global::Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer(verts_13), Uno.Graphics.BufferUsage.Immutable);
				Draw_v_2f05065d_6_1_1 = new Uno.Graphics.VertexBuffer(global::Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer(verts_8), Uno.Graphics.BufferUsage.Immutable);
				Draw_v_2f05065c_7_1_1 = new Uno.Graphics.VertexBuffer(global::Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer(verts_13), Uno.Graphics.BufferUsage.Immutable);
				Draw_v_2f050742_6_1_1 = new Uno.Graphics.VertexBuffer(global::Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer(verts_8), Uno.Graphics.BufferUsage.Immutable);
				Draw_v_2f050743_7_1_1 = new Uno.Graphics.VertexBuffer(global::Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer(verts_13), Uno.Graphics.BufferUsage.Immutable);
				_draw_2f05069f = new GLDrawCall((GLProgram)global::Uno.Runtime.Implementation.Internal.BundleRegistry.Get(43));
				_draw_2f05069e = new GLDrawCall((GLProgram)global::Uno.Runtime.Implementation.Internal.BundleRegistry.Get(44));
				_draw_2f05067c = new GLDrawCall((GLProgram)global::Uno.Runtime.Implementation.Internal.BundleRegistry.Get(45));
				_draw_2f05067d = new GLDrawCall((GLProgram)global::Uno.Runtime.Implementation.Internal.BundleRegistry.Get(46));
				_draw_2f05065d = new GLDrawCall((GLProgram)global::Uno.Runtime.Implementation.Internal.BundleRegistry.Get(47));
				_draw_2f05065c = new GLDrawCall((GLProgram)global::Uno.Runtime.Implementation.Internal.BundleRegistry.Get(48));
				_draw_2f050742 = new GLDrawCall((GLProgram)global::Uno.Runtime.Implementation.Internal.BundleRegistry.Get(49));
				_draw_2f050743 = new GLDrawCall((GLProgram)global::Uno.Runtime.Implementation.Internal.BundleRegistry.Get(50));
			}

			static float4[] Draw_Colors_2f05067c_14_9_7(Uno.Drawing.GradientStop[] Colors_14_9_5)
			{
				float4[] xs = new float4[global::System.Math.Max(Colors_14_9_5.Length, 1)];
				for (int i = 0; i < Colors_14_9_5.Length; ++i)
					xs[i] = Colors_14_9_5[i].Color;
				return xs;
			}

			static float[] Draw_Offsets_2f05067c_14_8_9(Uno.Drawing.GradientStop[] Offsets_14_8_6)
			{
				float[] xs = new float[global::System.Math.Max(Offsets_14_8_6.Length, 1)];
				for (int i = 0; i < Offsets_14_8_6.Length; ++i)
					xs[i] = Offsets_14_8_6[i].Offset;
				return xs;
			}

			public RoundedRectangleImpl()
			{
				init_DrawCalls();
			}
		}
	}
}
