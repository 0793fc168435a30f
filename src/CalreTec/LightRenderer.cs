using Uno;
using Uno.Graphics;
using Uno.Scenes;
using Uno.Runtime.Implementation.Internal;
using Uno.Runtime.Implementation.ShaderBackends.OpenGL;

namespace Lorsara.CalreTec
{
	class LightRenderer : ILightVisitor
	{
		readonly GBuffer _gBuffer;
		IndexBuffer _volumeIndices;
		VertexBuffer _volumeVertices;
		GLDrawCall _drawPointLight;

		public bool DrawShadows { get; set; }

		public LightRenderer(GBuffer gBuffer)
		{
			_gBuffer = gBuffer;
			init_DrawCalls();
		}

		void init_DrawCalls()
		{
			// A cube of half size 1 around the light, scaled by its range in the vertex shader
			var f = new Float3[] {
				new Float3(-1, -1, -1), new Float3(1, -1, -1), new Float3(1, 1, -1), new Float3(-1, 1, -1),
				new Float3(-1, -1, 1), new Float3(1, -1, 1), new Float3(1, 1, 1), new Float3(-1, 1, 1) };
			var i = new ushort[] {
				0,2,1, 0,3,2, 4,5,6, 4,6,7, 0,1,5, 0,5,4,
				3,6,2, 3,7,6, 0,4,7, 0,7,3, 1,2,6, 1,6,5 };
			_volumeIndices = new IndexBuffer(BufferConverters.ToBuffer(i), BufferUsage.Immutable);
			_volumeVertices = new VertexBuffer(BufferConverters.ToBuffer(f), BufferUsage.Immutable);
			_drawPointLight = new GLDrawCall((GLProgram)BundleRegistry.Get(62));
		}

		public void Visit(PointLight light)
		{
			var frustum = Context.Camera.Frustum;
			var position = light.Entity.FindTransform().AbsolutePosition;
			var viewPosition = Vector.Transform(new Float4(position, 1), frustum.View);
			var world = new Float4x4(
				new Float4(1, 0, 0, 0),
				new Float4(0, 1, 0, 0),
				new Float4(0, 0, 1, 0),
				new Float4(position, 1));

			_drawPointLight.BlendEnabled = true;
			_drawPointLight.BlendSrcRgb = BlendOperand.One;
			_drawPointLight.BlendSrcAlpha = BlendOperand.One;
			_drawPointLight.BlendDstRgb = BlendOperand.One;
			_drawPointLight.BlendDstAlpha = BlendOperand.One;
			_drawPointLight.CullFace = PolygonFace.Front;
			_drawPointLight.DepthTestEnabled = false;
			_drawPointLight.WriteDepth = false;
			_drawPointLight.LineWidth = 1f;
			_drawPointLight.Use();
			_drawPointLight.Attrib(0, VertexAttributeType.Float3, _volumeVertices, 12, 0);
			_drawPointLight.Uniform(1, light.Range);
			_drawPointLight.Uniform(2, world);
			_drawPointLight.Uniform(3, frustum.ViewProjection);
			_drawPointLight.Uniform(4, light.Color);
			_drawPointLight.Uniform(5, light.Multiplier);
			_drawPointLight.Uniform(6, _gBuffer.NormalDepth.Near);
			_drawPointLight.Uniform(7, _gBuffer.NormalDepth.Far);
			_drawPointLight.Uniform(8, light.Color * light.Multiplier);
			_drawPointLight.Uniform(9, new Float3(viewPosition.X, viewPosition.Y, viewPosition.Z) / viewPosition.W);
			_drawPointLight.Sampler(10, _gBuffer.DiffuseShininess.Texture);
			_drawPointLight.Sampler(11, _gBuffer.NormalDepth.Texture);
			_drawPointLight.Draw(36, IndexType.UShort, _volumeIndices);
		}
	}
}
