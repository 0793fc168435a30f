/*
 * Adds the light of each point light to the bound render target, using the G-buffer. The
 * constructor builds a cube mesh and a draw call on bundle program 62 once. Each Visit then sets
 * the blend and raster state, uploads that light's uniforms and the G-buffer textures, and draws
 * the cube at the light's position.
 */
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
		Mesh _volume;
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
			_volume = new Mesh(MeshGenerator.CreateCube(new Float3(0), 2));
			_drawPointLight = new GLDrawCall((GLProgram)BundleRegistry.Get(62));
		}

		public void Visit(PointLight light)
		{
			var frustum = Context.Camera.Frustum;
			var position = light.Entity.FindTransform().AbsolutePosition;
			var viewPosition = Vector.Transform(new Float4(position, 1), frustum.View);
			// The matrix is row-major with the translation in the fourth row. A position of (2, 0,
			// 5) gives M41, M42, M43 = 2, 0, 5, with no rotation or scale.
			var world = new Float4x4(
				new Float4(1, 0, 0, 0),
				new Float4(0, 1, 0, 0),
				new Float4(0, 0, 1, 0),
				new Float4(position, 1));

			// One/One blending adds each light to what earlier lights wrote, so lights can be
			// drawn in any order.
			_drawPointLight.BlendEnabled = true;
			_drawPointLight.BlendSrcRgb = BlendOperand.One;
			_drawPointLight.BlendSrcAlpha = BlendOperand.One;
			_drawPointLight.BlendDstRgb = BlendOperand.One;
			_drawPointLight.BlendDstAlpha = BlendOperand.One;
			// Culling front faces keeps the cube's back faces, which still cover the light's
			// pixels when the camera is inside the cube.
			_drawPointLight.CullFace = PolygonFace.Front;
			_drawPointLight.DepthTestEnabled = false;
			_drawPointLight.WriteDepth = false;
			_drawPointLight.LineWidth = 1f;
			_drawPointLight.Use();
			_drawPointLight.Attrib(0, VertexAttributeType.Float3, _volume.Positions, 12, 0);
			_drawPointLight.Uniform(1, light.Range);
			_drawPointLight.Uniform(2, world);
			_drawPointLight.Uniform(3, frustum.ViewProjection);
			_drawPointLight.Uniform(4, light.Color);
			_drawPointLight.Uniform(5, light.Multiplier);
			_drawPointLight.Uniform(6, _gBuffer.NormalDepth.NearCorners);
			_drawPointLight.Uniform(7, _gBuffer.NormalDepth.FarCorners);
			_drawPointLight.Uniform(8, light.Color * light.Multiplier);
			_drawPointLight.Uniform(9, viewPosition.XYZ / viewPosition.W);
			_drawPointLight.Sampler(10, _gBuffer.DiffuseShininess.Texture);
			_drawPointLight.Sampler(11, _gBuffer.NormalDepth.Texture);
			_drawPointLight.DrawArrays(_volume.VertexCount);
		}
	}
}
