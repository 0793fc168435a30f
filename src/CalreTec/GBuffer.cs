/*
 * Groups the two G-buffer targets, diffuse/shininess and normal/depth, created once per instance
 * and exposed read-only.
 */
using Lorsara.CalreTec.GBuffers;

namespace Lorsara.CalreTec
{
	class GBuffer
	{
		readonly DiffuseShininess _diffuseShininess = new DiffuseShininess();
		readonly NormalDepth _normalDepth = new NormalDepth();

		public DiffuseShininess DiffuseShininess
		{
			get { return _diffuseShininess; }
		}

		public NormalDepth NormalDepth
		{
			get { return _normalDepth; }
		}
	}
}
