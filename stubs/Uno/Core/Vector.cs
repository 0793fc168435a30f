// Stand-in for the Uno engine: vector functions.
namespace Uno
{
	public static class Vector
	{
		public static float Dot(Float2 a, Float2 b) { return a.X * b.X + a.Y * b.Y; }
		public static float Dot(Float3 a, Float3 b) { return a.X * b.X + a.Y * b.Y + a.Z * b.Z; }

		public static float Length(Float2 v) { return Math.Sqrt(Dot(v, v)); }
		public static float Length(Float3 v) { return Math.Sqrt(Dot(v, v)); }

		public static Float4 Transform(Float4 v, Float4x4 m)
		{
			return new Float4(
				v.X * m.M11 + v.Y * m.M21 + v.Z * m.M31 + v.W * m.M41,
				v.X * m.M12 + v.Y * m.M22 + v.Z * m.M32 + v.W * m.M42,
				v.X * m.M13 + v.Y * m.M23 + v.Z * m.M33 + v.W * m.M43,
				v.X * m.M14 + v.Y * m.M24 + v.Z * m.M34 + v.W * m.M44);
		}
	}
}
