using Uno;
using Uno.Designer;
using Uno.Graphics;
using Uno.Scenes;
using Uno.Runtime.Implementation.Internal;

namespace Zenladex
{
	public class plasma: Uno.Scenes.Node {
		float _a;
		
		[Range(0,10)]
		float _colorvar;
		
		[Range(0,1)]
		float _c;
		
		float _b;
		
		public float a { get { return _a; } set { _a = value; } }
		
		[Range(0,10)]
		public float colorvar { [Range(0,10)]get { return _colorvar; } [Range(0,10)]set { _colorvar = value; } }
		
		[Range(0,1)]
		public float c { [Range(0,1)]get { return _c; } [Range(0,1)]set { _c = value; } }
		
		public float b { get { return _b; } set { _b = value; } }
		
		IndexBuffer OnDraw_VertexData_92f0d44f_2_5_2;
		VertexBuffer OnDraw_VertexData_92f0d44f_2_5_3;
		Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall _draw_92f0d44f;
		
		public plasma()
		{
			a = 5;
			b = 5;
			colorvar = 0.4f;
			c = 0.06f;
			DrawCalls();
		}
		
		Float3 CameraPosition = new Float3(10,400,0);

		protected override void OnDraw()
		{
			// Your drawing code:
			base.OnDraw();
			var draw_uv = ((float) Application.Current.FrameTime * 2.0f);
			_draw_92f0d44f.DepthTestEnabled = false;
			_draw_92f0d44f.LineWidth = 1;
			_draw_92f0d44f.Use();
			_draw_92f0d44f.Attrib(0, VertexAttributeType.Float2, OnDraw_VertexData_92f0d44f_2_5_3, 8, 0);
			_draw_92f0d44f.Uniform(1, this.c);
			_draw_92f0d44f.Uniform(2, -draw_uv);
			_draw_92f0d44f.Uniform(3, this.a);
			_draw_92f0d44f.Uniform(4, this.b);
			_draw_92f0d44f.Uniform(5, (draw_uv * this.a));
			_draw_92f0d44f.Uniform(6, this.colorvar);
			_draw_92f0d44f.Uniform(7, new Float2((Uno.Math.Sin(draw_uv) * 2), (Uno.Math.Cos(draw_uv) * 2)));
			_draw_92f0d44f.Draw(6, IndexType.UShort, OnDraw_VertexData_92f0d44f_2_5_2);
		}
		
		void DrawCalls()
		{
			OnDraw_VertexData_92f0d44f_2_5_2 = new IndexBuffer(new ushort[] { 0, 1, 2, 2, 3, 0 }.ToBuffer(), BufferUsage.None);
			OnDraw_VertexData_92f0d44f_2_5_3 = new VertexBuffer(new Float2[] { new Float2( 0f, 0f ), new Float2( 1f, 0f ), new Float2( 1f, 1f ), new Float2( 0f, 1f ) }.ToBuffer(), BufferUsage.None);
			_draw_92f0d44f = new Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall(Uno.Runtime.Implementation.Internal.BundleRegistry.Get(71) as Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLProgram);
		}
	}
}
