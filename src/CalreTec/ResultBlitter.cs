/*
 * Copies a rendered texture to the bound target as a full-screen quad, through bundle program 59
 * with a color ramp lookup or program 60 without one. Both programs also get the G-buffer's depth
 * texture, its near and far corners and the focus settings.
 */
using Uno;
using Uno.Graphics;
using Uno.Scenes;
using Uno.Runtime.Implementation.Internal;
using Uno.Runtime.Implementation.ShaderBackends.OpenGL;

namespace Lorsara.CalreTec
{
	class ResultBlitter
	{
		readonly GBuffer _gBuffer;
		IndexBuffer _quadIndices;
		VertexBuffer _quadVertices;
		GLDrawCall _drawColorRamp;
		GLDrawCall _drawPlain;
		Texture2D _colorRamp;

		public bool ColorRampEnabled { get; set; }
		public float FocusRange { get; set; }
		public float FocusDepth { get; set; }

		public ResultBlitter(GBuffer gBuffer)
		{
			_gBuffer = gBuffer;
			init_DrawCalls();
		}

		void init_DrawCalls()
		{
			// Two triangles, 0-1-2 and 2-3-0, cover the four unit-square corners on the next line.
			_quadIndices = new IndexBuffer(BufferConverters.ToBuffer(new ushort[] {0,1,2,2,3,0}), BufferUsage.Immutable);
			_quadVertices = new VertexBuffer(BufferConverters.ToBuffer(new Float2[] {new Float2(0,0),new Float2(1,0),new Float2(1,1),new Float2(0,1)}), BufferUsage.Immutable);
			_drawColorRamp = new GLDrawCall((GLProgram)BundleRegistry.Get(59));
			_drawPlain = new GLDrawCall((GLProgram)BundleRegistry.Get(60));
		}

		/// <summary>
		/// Built the first time it is read, which happens only when the ramp is enabled, and then
		/// kept.
		/// </summary>
		Texture2D ColorRamp
		{
			get
			{
				if (_colorRamp == null)
				{
					// An identity ramp: each channel maps to itself.
					var ramp = new byte[256 * 4];
					for (int i = 0; i < ramp.Length; i++)
						ramp[i] = (byte)(i % 4 == 3 ? 255 : i / 4);
					_colorRamp = new Texture2D(new Int2(256, 1), Format.RGBA8888, false);
					_colorRamp.Update(new Buffer(ramp));
				}
				return _colorRamp;
			}
		}

		// The alpha written is the depth of field blur amount, kept only when dof is on.
		public void Draw(Texture2D texture, bool dof)
		{
			var draw = ColorRampEnabled ? _drawColorRamp : _drawPlain;
			draw.DepthTestEnabled = false;
			draw.WriteDepth = false;
			draw.WriteAlpha = dof;
			draw.LineWidth = 1f;
			draw.Use();
			draw.Attrib(0, VertexAttributeType.Float2, _quadVertices, 8, 0);
			draw.Uniform(1, _gBuffer.NormalDepth.NearCorners);
			draw.Uniform(2, _gBuffer.NormalDepth.FarCorners);
			draw.Uniform(3, FocusDepth);
			draw.Uniform(4, FocusRange);
			// Without the ramp, the texture and the depth texture move down to sampler slots 5 and
			// 6.
			if (ColorRampEnabled)
			{
				draw.Sampler(5, ColorRamp);
				draw.Sampler(6, texture);
				draw.Sampler(7, _gBuffer.NormalDepth.Texture);
			}
			else
			{
				draw.Sampler(5, texture);
				draw.Sampler(6, _gBuffer.NormalDepth.Texture);
			}
			draw.Draw(6, IndexType.UShort, _quadIndices);
		}
	}
}
