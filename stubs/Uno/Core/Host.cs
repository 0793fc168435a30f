// Stand-in for the Uno engine: the host loop that runs frames (update, then draw) until the window closes.
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;

namespace Uno
{
	public static class Host
	{
		public static void Frame(double frameTime)
		{
			var app = Application.Current;
			app.FrameTime = frameTime;
			Time.FrameTimeDouble = frameTime;
			Timer.Update();
			Uno.Scenes.UpdateManager.Update();
			app.Update();
			if (app.Window.IsClosed)
				return;
			Uno.Runtime.Implementation.ShaderBackends.OpenGL.DrawLog.Clear();
			app.Draw();
			Uno.Runtime.Implementation.ShaderBackends.OpenGL.DrawLog.PrintOncePerSecond(frameTime);
		}

		public static void Run()
		{
			var lines = new ConcurrentQueue<string>();
			// Input comes as text lines from standard input, read on a background thread, rather
			// than from platform window events.
			var reader = new Thread(() =>
			{
				string line;
				while ((line = System.Console.In.ReadLine()) != null)
					lines.Enqueue(line);
			});
			reader.IsBackground = true;
			reader.Start();

			var window = Application.Current.Window;
			var clock = Stopwatch.StartNew();
			while (!window.IsClosed)
			{
				string line;
				while (lines.TryDequeue(out line))
					window.HandleInput(line);
				if (window.IsClosed)
					break;
				Frame(clock.Elapsed.TotalSeconds);
				Thread.Sleep(16);
			}
		}
	}
}
