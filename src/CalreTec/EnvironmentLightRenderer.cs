using Uno.Scenes;

namespace Lorsara.CalreTec
{
	// Environment lighting serves environment lights (program 64); a point light adds none.
	class EnvironmentLightRenderer : ILightVisitor
	{
		readonly GBuffer _gBuffer;

		public EnvironmentLightRenderer(GBuffer gBuffer)
		{
			_gBuffer = gBuffer;
		}

		public void Visit(PointLight light)
		{
		}
	}
}
