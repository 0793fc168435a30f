/*
 * Computes the view-space corners of a camera frustum by un-projecting the four clip-space corners
 * at z = -1 (near) and z = 1 (far) through an inverse projection matrix. Both sets are computed
 * once in the constructor and exposed read-only.
 */
using Uno;

namespace Lorsara.CalreTec
{
	class FrustumCorners
	{
		readonly Float4x4 _nearCorners;
		readonly Float4x4 _farCorners;

		public Float4x4 NearCorners
		{
			get { return _nearCorners; }
		}

		public Float4x4 FarCorners
		{
			get { return _farCorners; }
		}

		// Each row holds a corner in view space: top-left, top-right, bottom-left, bottom-right
		public FrustumCorners(Float4x4 inverseProjection)
		{
			_nearCorners = Corners(inverseProjection, -1);
			_farCorners = Corners(inverseProjection, 1);
		}

		static Float4x4 Corners(Float4x4 inverseProjection, float z)
		{
			return new Float4x4(
				Corner(inverseProjection, -1, 1, z),
				Corner(inverseProjection, 1, 1, z),
				Corner(inverseProjection, -1, -1, z),
				Corner(inverseProjection, 1, -1, z));
		}

		static Float4 Corner(Float4x4 inverseProjection, float x, float y, float z)
		{
			var p = Vector.Transform(new Float4(x, y, z, 1), inverseProjection);
			// The perspective divide by W turns the homogeneous result into a point, and W is then
			// reset to 1.
			return new Float4(p.XYZ / p.W, 1);
		}
	}
}
