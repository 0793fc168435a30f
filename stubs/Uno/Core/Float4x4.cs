// Stand-in for the Uno engine: the 4x4 float matrix (row-major; see Matrix.cs for the convention).
namespace Uno
{
	public struct Float4x4
	{
		public float M11, M12, M13, M14;
		public float M21, M22, M23, M24;
		public float M31, M32, M33, M34;
		public float M41, M42, M43, M44;

		public Float4x4(Float4 row1, Float4 row2, Float4 row3, Float4 row4)
		{
			M11 = row1.X; M12 = row1.Y; M13 = row1.Z; M14 = row1.W;
			M21 = row2.X; M22 = row2.Y; M23 = row2.Z; M24 = row2.W;
			M31 = row3.X; M32 = row3.Y; M33 = row3.Z; M34 = row3.W;
			M41 = row4.X; M42 = row4.Y; M43 = row4.Z; M44 = row4.W;
		}

		public static Float4x4 Identity
		{
			get { return new Float4x4(new Float4(1, 0, 0, 0), new Float4(0, 1, 0, 0), new Float4(0, 0, 1, 0), new Float4(0, 0, 0, 1)); }
		}

		public float this[int row, int column]
		{
			get
			{
				switch (row * 4 + column)
				{
					case 0: return M11; case 1: return M12; case 2: return M13; case 3: return M14;
					case 4: return M21; case 5: return M22; case 6: return M23; case 7: return M24;
					case 8: return M31; case 9: return M32; case 10: return M33; case 11: return M34;
					case 12: return M41; case 13: return M42; case 14: return M43; case 15: return M44;
				}
				throw new System.IndexOutOfRangeException();
			}
			set
			{
				switch (row * 4 + column)
				{
					case 0: M11 = value; return; case 1: M12 = value; return; case 2: M13 = value; return; case 3: M14 = value; return;
					case 4: M21 = value; return; case 5: M22 = value; return; case 6: M23 = value; return; case 7: M24 = value; return;
					case 8: M31 = value; return; case 9: M32 = value; return; case 10: M33 = value; return; case 11: M34 = value; return;
					case 12: M41 = value; return; case 13: M42 = value; return; case 14: M43 = value; return; case 15: M44 = value; return;
				}
				throw new System.IndexOutOfRangeException();
			}
		}
	}
}
