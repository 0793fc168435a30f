// Stand-in for the Uno engine's renderer output: what the frame drew, recorded instead of shown.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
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

	public class TextLine
	{
		public string Text;
		public Float2 Position;
	}

	public static class DrawLog
	{
		public static readonly List<DrawRecord> Draws = new List<DrawRecord>();
		public static readonly List<string> Texts = new List<string>();
		public static readonly List<TextLine> TextLines = new List<TextLine>();

		static int _printedSecond = -1;

		// The texts each texture shows (a render target's colour buffer shows what was drawn into it),
		// with the frame each was last logged in, so that content drawn in an earlier frame and sampled
		// again (a cached element, an offscreen pass) is logged once in each frame that shows it.
		static readonly ConditionalWeakTable<Uno.Graphics.Texture2D, Dictionary<string, int>> _shown = new ConditionalWeakTable<Uno.Graphics.Texture2D, Dictionary<string, int>>();
		static int _frame;

		public static void Clear()
		{
			Draws.Clear();
			Texts.Clear();
			TextLines.Clear();
			_frame++;
		}

		// A text rasterised at a pixel position in its bitmap, then drawn into the current render target.
		internal static void DrawText(string text, Float2 position)
		{
			Texts.Add(text);
			TextLines.Add(new TextLine { Text = text, Position = position });
			var target = Uno.Scenes.Context.RenderTarget;
			if (target != null)
				_shown.GetOrCreateValue(target.ColorBuffer)[text] = _frame;
		}

		internal static void Sample(Uno.Graphics.Texture2D texture)
		{
			Dictionary<string, int> source;
			var target = Uno.Scenes.Context.RenderTarget;
			if (target == null || !_shown.TryGetValue(texture, out source))
				return;
			var shown = _shown.GetOrCreateValue(target.ColorBuffer);
			foreach (var text in source.Keys.ToList())
			{
				if (source[text] != _frame)
					Texts.Add(text);
				source[text] = _frame;
				shown[text] = _frame;
			}
		}

		internal static void ClearTarget()
		{
			var target = Uno.Scenes.Context.RenderTarget;
			if (target != null)
				_shown.Remove(target.ColorBuffer);
		}

		static void Print(double time)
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
