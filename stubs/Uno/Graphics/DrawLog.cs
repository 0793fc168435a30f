// Stand-in for the Uno engine's renderer output: what the frame drew, recorded instead of shown.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Uno.Runtime.Implementation.ShaderBackends.OpenGL
{
	public class DrawRecord
	{
		public int Program;
		public Dictionary<string, object> Uniforms;
		public Dictionary<string, object> Samplers;
		public object Target;
	}

	public static class DrawLog
	{
		public static readonly List<DrawRecord> Draws = new List<DrawRecord>();
		public static readonly List<string> Texts = new List<string>();

		static int _printedSecond = -1;

		public static void Clear()
		{
			Draws.Clear();
			Texts.Clear();
		}

		public static void Print(double time)
		{
			var line = new StringBuilder();
			line.Append('[').Append(time.ToString("0.00", CultureInfo.InvariantCulture)).Append("] programs:");
			for (int i = 0; i < Draws.Count; )
			{
				int run = 1;
				while (i + run < Draws.Count && Draws[i + run].Program == Draws[i].Program)
					run++;
				line.Append(' ').Append(Draws[i].Program);
				if (run > 1)
					line.Append('x').Append(run);
				i += run;
			}
			line.Append(" texts:");
			foreach (var text in Texts)
				line.Append(" \"").Append(text).Append('"');
			System.Console.WriteLine(line.ToString());
		}

		internal static void PrintOncePerSecond(double time)
		{
			int second = (int)System.Math.Floor(time);
			if (second == _printedSecond)
				return;
			_printedSecond = second;
			Print(time);
		}
	}
}
