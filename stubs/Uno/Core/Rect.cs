// Stand-in for the Uno engine: an axis-aligned rectangle.
namespace Uno
{
	public struct Rect
	{
		public float Left;
		public float Top;
		public float Right;
		public float Bottom;

		public Rect(float left, float top, float right, float bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public Rect(Float2 position, Float2 size)
		{
			Left = position.X;
			Top = position.Y;
			Right = position.X + size.X;
			Bottom = position.Y + size.Y;
		}

		public Float2 Position { get { return new Float2(Left, Top); } }
		public Float2 Size { get { return new Float2(Right - Left, Bottom - Top); } }
		public Float2 Center { get { return new Float2((Left + Right) * 0.5f, (Top + Bottom) * 0.5f); } }
	}
}
