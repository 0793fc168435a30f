// Stand-in for the Uno engine: path geometry as polylines (moves, lines, closes), with SVG path data parsing and rounded rectangles.
using System.Collections.Generic;
using System.Globalization;

namespace Uno.Drawing
{
	public class PathGeometry
	{
		internal readonly List<List<Float2>> Subpaths = new List<List<Float2>>();

		internal Float2 CurrentPoint
		{
			get
			{
				if (Subpaths.Count == 0)
					return new Float2(0);
				var last = Subpaths[Subpaths.Count - 1];
				return last[last.Count - 1];
			}
		}

		public PathGeometry MoveTo(Float2 point)
		{
			Subpaths.Add(new List<Float2> { point });
			return this;
		}

		public PathGeometry LineTo(Float2 point)
		{
			if (Subpaths.Count == 0)
				MoveTo(new Float2(0));
			Subpaths[Subpaths.Count - 1].Add(point);
			return this;
		}

		public PathGeometry Close()
		{
			if (Subpaths.Count > 0)
			{
				var first = Subpaths[Subpaths.Count - 1][0];
				LineTo(first);
				MoveTo(first);
			}
			return this;
		}

		// Path data with the commands M, L, Z (upper case absolute, lower case relative).
		public static PathGeometry Parse(string data)
		{
			var path = new PathGeometry();
			var tokens = new List<string>();
			var token = "";
			foreach (var ch in data)
			{
				if (char.IsLetter(ch) || char.IsWhiteSpace(ch) || ch == ',' || (ch == '-' && token.Length > 0))
				{
					if (token.Length > 0)
						tokens.Add(token);
					token = char.IsLetter(ch) ? ch.ToString() : (ch == '-' ? "-" : "");
					if (char.IsLetter(ch))
					{
						tokens.Add(token);
						token = "";
					}
				}
				else
					token += ch;
			}
			if (token.Length > 0)
				tokens.Add(token);

			char command = 'M';
			int i = 0;
			while (i < tokens.Count)
			{
				if (char.IsLetter(tokens[i][0]))
					command = tokens[i++][0];
				var relative = char.IsLower(command);
				var origin = relative ? path.CurrentPoint : new Float2(0);
				switch (char.ToUpper(command))
				{
					case 'M':
						path.MoveTo(origin + new Float2(Number(tokens[i]), Number(tokens[i + 1])));
						i += 2;
						command = relative ? 'l' : 'L';
						break;
					case 'L':
						path.LineTo(origin + new Float2(Number(tokens[i]), Number(tokens[i + 1])));
						i += 2;
						break;
					case 'Z':
						path.Close();
						break;
					// Any command other than M, L or Z throws here in this stub, whereas the Uno
					// parser also reads the curve and arc commands of SVG path data.
					default:
						throw new System.FormatException("Unsupported path command '" + command + "'");
				}
			}
			return path;
		}

		static float Number(string s)
		{
			return float.Parse(s, CultureInfo.InvariantCulture);
		}
	}

	public static class PathGeometryExtensions
	{
		const int CornerSegments = 8;

		// A closed rectangle from the current point; radii are the corners' radii (top-left, top-right, bottom-right, bottom-left).
		public static PathGeometry Rectangle(this PathGeometry path, Float2 size, Float4 radii, bool counterClockwise)
		{
			if (path.Subpaths.Count == 0)
				path.MoveTo(new Float2(0));
			var p = path.CurrentPoint;
			var corners = new[] {
				new Float2(p.X + radii.X, p.Y + radii.X),
				new Float2(p.X + size.X - radii.Y, p.Y + radii.Y),
				new Float2(p.X + size.X - radii.Z, p.Y + size.Y - radii.Z),
				new Float2(p.X + radii.W, p.Y + size.Y - radii.W) };
			var r = new[] { radii.X, radii.Y, radii.Z, radii.W };
			var points = new List<Float2>();
			for (int c = 0; c < 4; c++)
			{
				var start = System.Math.PI + c * System.Math.PI / 2;
				for (int s = 0; s <= (r[c] > 0 ? CornerSegments : 0); s++)
				{
					var a = start + s * System.Math.PI / 2 / CornerSegments;
					points.Add(corners[c] + new Float2((float)System.Math.Cos(a), (float)System.Math.Sin(a)) * r[c]);
				}
			}
			if (counterClockwise)
				points.Reverse();
			path.Subpaths[path.Subpaths.Count - 1].Clear();
			foreach (var point in points)
				path.LineTo(point);
			return path.Close();
		}
	}

	public static class WindingRules
	{
		public static bool NonZero(int winding)
		{
			return winding != 0;
		}

		public static bool Odd(int winding)
		{
			return (winding & 1) != 0;
		}
	}
}
