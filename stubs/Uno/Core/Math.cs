// Stand-in for the Uno engine: scalar and component-wise vector math.
namespace Uno
{
	public static class Math
	{
		public const double PI = System.Math.PI;

		public static float Sin(float a) { return (float)System.Math.Sin(a); }
		public static float Cos(float a) { return (float)System.Math.Cos(a); }
		public static float Sqrt(float a) { return (float)System.Math.Sqrt(a); }
		public static float Pow(float a, float b) { return (float)System.Math.Pow(a, b); }

		public static float Abs(float a) { return System.Math.Abs(a); }
		public static Float2 Abs(Float2 a) { return new Float2(Abs(a.X), Abs(a.Y)); }

		public static int Min(int a, int b) { return System.Math.Min(a, b); }
		public static float Min(float a, float b) { return System.Math.Min(a, b); }
		public static Float2 Min(Float2 a, Float2 b) { return new Float2(Min(a.X, b.X), Min(a.Y, b.Y)); }

		public static int Max(int a, int b) { return System.Math.Max(a, b); }
		public static float Max(float a, float b) { return System.Math.Max(a, b); }
		public static Float2 Max(Float2 a, Float2 b) { return new Float2(Max(a.X, b.X), Max(a.Y, b.Y)); }

		public static int Clamp(int v, int min, int max) { return Min(Max(v, min), max); }
		public static float Clamp(float v, float min, float max) { return Min(Max(v, min), max); }
		public static double Clamp(double v, double min, double max) { return System.Math.Min(System.Math.Max(v, min), max); }

		public static float Floor(float a) { return (float)System.Math.Floor(a); }
		public static Float2 Floor(Float2 a) { return new Float2(Floor(a.X), Floor(a.Y)); }

		public static float Ceil(float a) { return (float)System.Math.Ceiling(a); }
		public static Float2 Ceil(Float2 a) { return new Float2(Ceil(a.X), Ceil(a.Y)); }

		public static float Round(float a) { return (float)System.Math.Round(a, System.MidpointRounding.AwayFromZero); }
		public static Float2 Round(Float2 a) { return new Float2(Round(a.X), Round(a.Y)); }

		public static float Fract(float a) { return a - Floor(a); }
		public static Float2 Fract(Float2 a) { return new Float2(Fract(a.X), Fract(a.Y)); }

		public static double Mod(double a, double b) { return a - b * System.Math.Floor(a / b); }

		public static float ComponentSum(Float2 a) { return a.X + a.Y; }
	}
}
