// Stand-in for the Uno engine: matrix functions. Convention: row vectors, v' = v * M; Mul(a, b) applies a, then b; translation in M41..M43.
namespace Uno
{
	public static class Matrix
	{
		public static Float4x4 Mul(Float4x4 a, Float4x4 b)
		{
			var r = new Float4x4();
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
				{
					float s = 0;
					for (int k = 0; k < 4; k++)
						s += a[i, k] * b[k, j];
					r[i, j] = s;
				}
			return r;
		}

		public static Float4x4 Invert(Float4x4 m)
		{
			var a = new float[4, 8];
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
				{
					a[i, j] = m[i, j];
					a[i, j + 4] = i == j ? 1 : 0;
				}
			for (int c = 0; c < 4; c++)
			{
				int p = c;
				for (int i = c + 1; i < 4; i++)
					if (Math.Abs(a[i, c]) > Math.Abs(a[p, c]))
						p = i;
				if (a[p, c] == 0)
					return new Float4x4();
				for (int j = 0; j < 8; j++)
				{
					var t = a[c, j];
					a[c, j] = a[p, j];
					a[p, j] = t;
				}
				var d = a[c, c];
				for (int j = 0; j < 8; j++)
					a[c, j] /= d;
				for (int i = 0; i < 4; i++)
					if (i != c)
					{
						var f = a[i, c];
						for (int j = 0; j < 8; j++)
							a[i, j] -= f * a[c, j];
					}
			}
			var r = new Float4x4();
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
					r[i, j] = a[i, j + 4];
			return r;
		}
	}
}
