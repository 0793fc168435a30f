/*
 * Draws an element's cached rendering as a textured quad. A single shared instance holds a unit
 * square of two triangles and a draw call for one registry program. Render sets blending and
 * uniforms from the element, the cache and Context, then draws the six indices. Blending treats
 * colour as premultiplied: the source is weighted by one and the destination by one minus source
 * alpha.
 */
using Uno.Graphics;
using Uno.Scenes;
using Uno.Runtime.Implementation.Internal;
using Uno.Runtime.Implementation.ShaderBackends.OpenGL;

namespace Uno.UI
{
	public sealed class Compositor
	{
		static Compositor _singleton;
		public static Compositor Singleton
		{
			get
			{
				if (_singleton == null)
					_singleton = new Compositor();
				return _singleton;
			}
		}

		readonly GLDrawCall _draw;
		readonly VertexBuffer _vertices;
		readonly IndexBuffer _indices;

		Compositor()
		{
			Float2[] position = new Float2[] { new Float2(0f, 0f), new Float2(1f, 0f), new Float2(1f, 1f), new Float2(0f, 1f) };
			ushort[] tris = new ushort[] { 0, 1, 2, 2, 3, 0 };
			_vertices = new VertexBuffer(BufferConverters.ToBuffer(position), BufferUsage.None);
			_indices = new IndexBuffer(BufferConverters.ToBuffer(tris), BufferUsage.None);
			_draw = new GLDrawCall((GLProgram)BundleRegistry.Get(56));
		}

		public void Render(Element elm, IVisualCache cache, Float2 origin)
		{
			var resMul = Context.ResolutionMultiplier;
			var actual = elm.GetActualPosition(origin);
			// Snaps the position down to the device pixel grid: with multiplier 2, x = 10.3
			// becomes floor(20.6) / 2 = 10.
			var position = Math.Floor(actual * resMul) / resMul;
			// The quad takes the texture's size in device pixels, converted back to virtual units.
			var size = new Float2(cache.Texture.Size.X, cache.Texture.Size.Y) / resMul;
			// The centre is half the element size plus the amount lost in snapping, so it stays on
			// the element's true middle.
			var center = elm.ActualSize / 2.0f + (actual - position);

			_draw.BlendEnabled = true;
			_draw.BlendSrcRgb = BlendOperand.One;
			_draw.BlendSrcAlpha = BlendOperand.One;
			_draw.BlendDstRgb = BlendOperand.OneMinusSourceAlpha;
			_draw.BlendDstAlpha = BlendOperand.OneMinusSourceAlpha;
			_draw.DepthTestEnabled = false;
			_draw.Use();
			_draw.Attrib(0, VertexAttributeType.Float2, _vertices, 8, 0);
			_draw.Uniform(1, size);
			_draw.Uniform(2, center);
			_draw.Uniform(3, elm.TransformMatrix);
			_draw.Uniform(4, position + center);
			_draw.Uniform(5, Context.VirtualResolution.X);
			_draw.Uniform(6, Context.VirtualResolution.Y);
			_draw.Uniform(7, cache.TexCoordScale);
			_draw.Uniform(8, cache.TexCoordOffset);
			_draw.Uniform(9, elm.Opacity);
			_draw.Sampler(10, cache.Texture, SamplerState.LinearClamp);
			_draw.Draw(6, IndexType.UShort, _indices);
		}
	}
}
