// Stand-in for the Uno engine: the 2-component integer vector.
namespace Uno
{
	public struct Int2
	{
		public int X;
		public int Y;

		public Int2(int xy)
		{
			X = xy;
			Y = xy;
		}

		public Int2(int x, int y)
		{
			X = x;
			Y = y;
		}

		public float Ratio { get { return (float)X / Y; } }

		public static Int2 operator /(Int2 a, int b) { return new Int2(a.X / b, a.Y / b); }
		public static implicit operator Float2(Int2 a) { return new Float2(a.X, a.Y); }
		public static bool operator ==(Int2 a, Int2 b) { return a.X == b.X && a.Y == b.Y; }
		public static bool operator !=(Int2 a, Int2 b) { return !(a == b); }

		public override bool Equals(object o) { return o is Int2 && this == (Int2)o; }
		public override int GetHashCode() { return X ^ (Y * 397); }
		public override string ToString() { return X + ", " + Y; }
	}
}
