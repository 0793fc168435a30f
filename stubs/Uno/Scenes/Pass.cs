// Stand-in for the Uno engine: a render pass; mesh renderers draw each mesh through the pass on top of the context's pass stack.
namespace Uno.Scenes
{
	public abstract class Pass
	{
		public abstract void Draw(Mesh mesh, Material material, Float4x4 world);
	}

	public abstract class DepthPass : Pass
	{
	}
}
