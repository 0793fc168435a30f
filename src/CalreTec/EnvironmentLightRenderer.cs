using Uno.Scenes;

namespace Lorsara.CalreTec
{
	// Environment lighting serves environment lights (program 64); a point light adds none.
	class EnvironmentLightRenderer : ILightVisitor
	{
		public EnvironmentLightRenderer(GBuffer gBuffer)
		{
		}

		public void Visit(PointLight light)
		{
		}
	}
}
