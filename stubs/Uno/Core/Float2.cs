// Stand-in for the Uno engine: the 2-component float vector.
namespace Uno
{
	public struct Float2
	{
		public float X;
		public float Y;

		public Float2(float xy)
		{
			X = xy;
			Y = xy;
		}

		public Float2(float x, float y)
		{
			X = x;
			Y = y;
		}

		public static Float2 operator +(Float2 a, Float2 b) { return new Float2(a.X + b.X, a.Y + b.Y); }
		public static Float2 operator -(Float2 a, Float2 b) { return new Float2(a.X - b.X, a.Y - b.Y); }
		public static Float2 operator *(Float2 a, Float2 b) { return new Float2(a.X * b.X, a.Y * b.Y); }
		public static Float2 operator /(Float2 a, Float2 b) { return new Float2(a.X / b.X, a.Y / b.Y); }
		public static Float2 operator +(Float2 a, float b) { return new Float2(a.X + b, a.Y + b); }
		public static Float2 operator -(Float2 a, float b) { return new Float2(a.X - b, a.Y - b); }
		public static Float2 operator *(Float2 a, float b) { return new Float2(a.X * b, a.Y * b); }
		public static Float2 operator /(Float2 a, float b) { return new Float2(a.X / b, a.Y / b); }
		public static Float2 operator -(Float2 a) { return new Float2(-a.X, -a.Y); }
		public static bool operator ==(Float2 a, Float2 b) { return a.X == b.X && a.Y == b.Y; }
		public static bool operator !=(Float2 a, Float2 b) { return !(a == b); }

		public override bool Equals(object o) { return o is Float2 && this == (Float2)o; }
		public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 397); }
		public override string ToString() { return X + ", " + Y; }
	}
}
