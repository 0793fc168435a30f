using Uno;
using Uno.Scenes;

namespace Lorsara.CalreTec
{
	// Shadow maps serve spot lights (program 61); a point light casts none.
	class ShadowMapLightRenderer : ILightVisitor
	{
		public ShadowMapLightRenderer(GBuffer gBuffer, Action drawScene)
		{
		}

		public void Visit(PointLight light)
		{
		}
	}
}
