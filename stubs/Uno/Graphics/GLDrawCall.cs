// Stand-in for the Uno engine: an OpenGL draw call that draws nothing but records each draw in DrawLog.
using System.Collections.Generic;
using Uno.Graphics;

namespace Uno.Runtime.Implementation.ShaderBackends.OpenGL
{
	public class GLDrawCall
	{
		readonly GLProgram _program;
		readonly Dictionary<string, object> _uniforms = new Dictionary<string, object>();
		readonly Dictionary<string, object> _samplers = new Dictionary<string, object>();

		public bool BlendEnabled;
		public BlendOperand BlendSrcRgb;
		public BlendOperand BlendSrcAlpha;
		public BlendOperand BlendDstRgb;
		public BlendOperand BlendDstAlpha;
		public bool DepthTestEnabled;
		public bool WriteAlpha = true;
		public bool WriteDepth = true;
		public float LineWidth;
		public PolygonFace CullFace;

		public GLDrawCall(GLProgram program)
		{
			_program = program;
		}

		public void Const(int index, int value) { _uniforms[_program.Names[index]] = value; }
		public void Const(int index, bool value) { _uniforms[_program.Names[index]] = value; }

		public void Use()
		{
		}

		/// <summary>
		/// Unlike the engine's draw call, which binds the buffer as vertex attribute input, this
		/// stub ignores every argument, so a recorded draw carries no vertex data.
		/// </summary>
		public void Attrib(int index, VertexAttributeType type, VertexBuffer buffer, int stride, int offset)
		{
		}

		public void Uniform(int index, float value) { _uniforms[_program.Names[index]] = value; }
		public void Uniform(int index, Float2 value) { _uniforms[_program.Names[index]] = value; }
		public void Uniform(int index, Float3 value) { _uniforms[_program.Names[index]] = value; }
		public void Uniform(int index, Float4 value) { _uniforms[_program.Names[index]] = value; }
		public void Uniform(int index, Float4x4 value) { _uniforms[_program.Names[index]] = value; }
		public void Uniform(int index, float[] value) { _uniforms[_program.Names[index]] = value; }
		public void Uniform(int index, Float4[] value) { _uniforms[_program.Names[index]] = value; }

		public void Sampler(int index, Texture2D texture) { _samplers[_program.Names[index]] = texture; }
		/// <summary>
		/// The sampler state is dropped in this stub; only the texture is kept.
		/// </summary>
		public void Sampler(int index, Texture2D texture, SamplerState state) { _samplers[_program.Names[index]] = texture; }

		public void Draw(int indexCount, IndexType indexType, IndexBuffer indices)
		{
			Record();
		}

		public void DrawArrays(int vertexCount)
		{
			Record();
		}

		void Record()
		{
			DrawLog.Draws.Add(new DrawRecord
			{
				Program = _program.BundleIndex,
				Uniforms = new Dictionary<string, object>(_uniforms),
				Samplers = new Dictionary<string, object>(_samplers),
				Target = Uno.Scenes.Context.RenderTarget
			});
			foreach (var texture in _samplers.Values)
				DrawLog.Sample((Texture2D)texture);
		}
	}
}
