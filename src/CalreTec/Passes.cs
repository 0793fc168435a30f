/*
 * Defines three geometry passes, each holding one GL draw call that is built once from a registry
 * program and reused for every mesh. Each Draw enables depth testing, sets line width and shader
 * constants, and binds the program. It then feeds the mesh positions as packed Float3 attributes
 * with a 12-byte stride, sets uniforms and draws mesh.VertexCount vertices without an index
 * buffer. Matrices combine the mesh's world matrix with the camera read from Context at draw time,
 * so a camera must be current before drawing.
 */
using Uno;
using Uno.Graphics;
using Uno.Scenes;
using Uno.Runtime.Implementation.Internal;
using Uno.Runtime.Implementation.ShaderBackends.OpenGL;

namespace Lorsara.CalreTec
{
	// Writes each mesh's diffuse colour and packed shininess/specular into the G-buffer (program 32).
	class DiffuseShininessPass : Pass
	{
		readonly GLDrawCall _draw = new GLDrawCall((GLProgram)BundleRegistry.Get(32));

		public override void Draw(Mesh mesh, Material material, Float4x4 world)
		{
			// The cast fails for any material that is not a DefaultMaterial, so only that material
			// type can go through this pass.
			var m = (DefaultMaterial)material;
			_draw.DepthTestEnabled = true;
			_draw.LineWidth = 1f;
			_draw.Const(0, false);
			_draw.Const(1, false);
			_draw.Use();
			_draw.Attrib(2, VertexAttributeType.Float3, mesh.Positions, 12, 0);
			_draw.Uniform(4, new Float2(1f));
			_draw.Uniform(5, new Float2(0f));
			_draw.Uniform(6, m.DiffuseColor);
			_draw.Uniform(7, m.SpecularColor);
			_draw.Uniform(9, Matrix.Mul(world, Context.Camera.Frustum.ViewProjection));
			_draw.DrawArrays(mesh.VertexCount);
		}
	}

	// Writes each mesh's packed normal and linear depth into the G-buffer (program 33).
	class NormalDepthPass : Pass
	{
		readonly GLDrawCall _draw = new GLDrawCall((GLProgram)BundleRegistry.Get(33));

		public override void Draw(Mesh mesh, Material material, Float4x4 world)
		{
			var frustum = Context.Camera.Frustum;
			_draw.DepthTestEnabled = true;
			_draw.LineWidth = 1f;
			_draw.Const(0, false);
			_draw.Const(1, false);
			_draw.Use();
			_draw.Attrib(2, VertexAttributeType.Float3, mesh.Positions, 12, 0);
			_draw.Uniform(6, new Float2(1f));
			_draw.Uniform(7, new Float2(0f));
			_draw.Uniform(9, frustum.ZNear);
			// Depth is passed as near plane and span rather than far plane: near 0.1 and far 100
			// give 0.1 and 99.9.
			_draw.Uniform(10, frustum.ZFar - frustum.ZNear);
			_draw.Uniform(11, Matrix.Mul(world, frustum.ViewProjection));
			_draw.Uniform(12, Matrix.Mul(world, frustum.View));
			_draw.Uniform(13, world);
			_draw.DrawArrays(mesh.VertexCount);
		}
	}

	// Draws emissive materials in their emissive colour and everything else black (program 35).
	class EmissivePass : Pass
	{
		readonly GLDrawCall _draw = new GLDrawCall((GLProgram)BundleRegistry.Get(35));

		public override void Draw(Mesh mesh, Material material, Float4x4 world)
		{
			var m = (DefaultMaterial)material;
			_draw.DepthTestEnabled = true;
			_draw.LineWidth = 1f;
			_draw.Const(0, false);
			_draw.Use();
			_draw.Attrib(1, VertexAttributeType.Float3, mesh.Positions, 12, 0);
			_draw.Uniform(3, new Float2(1f));
			_draw.Uniform(4, new Float2(0f));
			// Non-emissive materials are still drawn, only in black, instead of being skipped.
			_draw.Uniform(5, m.IsEmissive ? m.EmissiveColor : new Float3(0f));
			_draw.Uniform(6, Matrix.Mul(world, Context.Camera.Frustum.ViewProjection));
			_draw.DrawArrays(mesh.VertexCount);
		}
	}
}
