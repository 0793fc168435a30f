// Stand-in for the Uno engine: the 3-component float vector.
namespace Uno
{
	public struct Float3
	{
		public float X;
		public float Y;
		public float Z;

		public Float3(float xyz)
		{
			X = xyz;
			Y = xyz;
			Z = xyz;
		}

		public Float3(float x, float y, float z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		public Float3(Float3 xyz)
		{
			X = xyz.X;
			Y = xyz.Y;
			Z = xyz.Z;
		}

		public static Float3 operator +(Float3 a, Float3 b) { return new Float3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
		public static Float3 operator -(Float3 a, Float3 b) { return new Float3(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
		public static Float3 operator *(Float3 a, float b) { return new Float3(a.X * b, a.Y * b, a.Z * b); }
		public static Float3 operator /(Float3 a, float b) { return new Float3(a.X / b, a.Y / b, a.Z / b); }
		public static bool operator ==(Float3 a, Float3 b) { return a.X == b.X && a.Y == b.Y && a.Z == b.Z; }
		public static bool operator !=(Float3 a, Float3 b) { return !(a == b); }

		public override bool Equals(object o) { return o is Float3 && this == (Float3)o; }
		public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919); }
		public override string ToString() { return X + ", " + Y + ", " + Z; }
	}
}
