// Stand-in for the Uno engine: the 4-component float vector.
namespace Uno
{
	public struct Float4
	{
		public float X;
		public float Y;
		public float Z;
		public float W;

		public Float4(float xyzw)
		{
			X = xyzw;
			Y = xyzw;
			Z = xyzw;
			W = xyzw;
		}

		public Float4(float x, float y, float z, float w)
		{
			X = x;
			Y = y;
			Z = z;
			W = w;
		}

		public Float4(Float2 xy, float z, float w)
		{
			X = xy.X;
			Y = xy.Y;
			Z = z;
			W = w;
		}

		public Float4(Float2 xy, Float2 zw)
		{
			X = xy.X;
			Y = xy.Y;
			Z = zw.X;
			W = zw.Y;
		}

		public Float4(Float3 xyz, float w)
		{
			X = xyz.X;
			Y = xyz.Y;
			Z = xyz.Z;
			W = w;
		}

		public Float3 XYZ { get { return new Float3(X, Y, Z); } }

		public static Float4 operator +(Float4 a, Float4 b) { return new Float4(a.X + b.X, a.Y + b.Y, a.Z + b.Z, a.W + b.W); }
		public static Float4 operator *(Float4 a, float b) { return new Float4(a.X * b, a.Y * b, a.Z * b, a.W * b); }
		public static Float4 operator /(Float4 a, float b) { return new Float4(a.X / b, a.Y / b, a.Z / b, a.W / b); }
		public static bool operator ==(Float4 a, Float4 b) { return a.X == b.X && a.Y == b.Y && a.Z == b.Z && a.W == b.W; }
		public static bool operator !=(Float4 a, Float4 b) { return !(a == b); }

		public override bool Equals(object o) { return o is Float4 && this == (Float4)o; }
		public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919) ^ (W.GetHashCode() * 104729); }
		public override string ToString() { return X + ", " + Y + ", " + Z + ", " + W; }
	}
}
