/*
 * Scene node that draws a unit quad each frame with a GL program taken from the bundle registry,
 * passing its four tunable floats plus time-driven uniforms.
 */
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
		
		IndexBuffer _quadIndices;
		VertexBuffer _quadVertices;
		Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall _draw;
		
		public plasma()
		{
			// These defaults are set before the draw call is built, and colorvar and c fall inside
			// their Range attributes.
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
			// Time is the frame time doubled. Uniform 2 gets its negation, uniform 5 gets time
			// times a, and uniform 7 gets a point on a radius-2 circle, e.g. (0, 2) at time 0.
			var time = ((float) Application.Current.FrameTime * 2.0f);
			_draw.DepthTestEnabled = false;
			_draw.LineWidth = 1;
			_draw.Use();
			// A stride of 8 bytes is one Float2 per vertex.
			_draw.Attrib(0, VertexAttributeType.Float2, _quadVertices, 8, 0);
			_draw.Uniform(1, this.c);
			_draw.Uniform(2, -time);
			_draw.Uniform(3, this.a);
			_draw.Uniform(4, this.b);
			_draw.Uniform(5, (time * this.a));
			_draw.Uniform(6, this.colorvar);
			_draw.Uniform(7, new Float2((Uno.Math.Sin(time) * 2), (Uno.Math.Cos(time) * 2)));
			// Six ushort indices draw the two triangles 0-1-2 and 2-3-0 that cover the quad.
			_draw.Draw(6, IndexType.UShort, _quadIndices);
		}
		
		void DrawCalls()
		{
			_quadIndices = new IndexBuffer(new ushort[] { 0, 1, 2, 2, 3, 0 }.ToBuffer(), BufferUsage.None);
			_quadVertices = new VertexBuffer(new Float2[] { new Float2( 0f, 0f ), new Float2( 1f, 0f ), new Float2( 1f, 1f ), new Float2( 0f, 1f ) }.ToBuffer(), BufferUsage.None);
			_draw = new Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall(Uno.Runtime.Implementation.Internal.BundleRegistry.Get(71) as Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLProgram);
		}
	}
}
