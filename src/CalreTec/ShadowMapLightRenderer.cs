using Uno;
using Uno.Scenes;

namespace Lorsara.CalreTec
{
	// Shadow maps serve spot lights (program 61); a point light casts none.
	class ShadowMapLightRenderer : ILightVisitor
	{
		readonly GBuffer _gBuffer;
		readonly Action _drawScene;

		public ShadowMapLightRenderer(GBuffer gBuffer, Action drawScene)
		{
			_gBuffer = gBuffer;
			_drawScene = drawScene;
		}

		public void Visit(PointLight light)
		{
		}
	}
}
