// Stand-in for the Uno engine: the frame clock and timed callbacks.
namespace Uno
{
	public static class Time
	{
		public static double FrameTimeDouble { get; internal set; }
	}

	public static class Timer
	{
		static readonly System.Collections.Generic.List<System.Tuple<double, Action>> _pending = new System.Collections.Generic.List<System.Tuple<double, Action>>();

		public static void Wait(float seconds, Action callback)
		{
			_pending.Add(System.Tuple.Create(Time.FrameTimeDouble + seconds, callback));
		}

		internal static void Update()
		{
			var due = _pending.FindAll(p => p.Item1 <= Time.FrameTimeDouble);
			_pending.RemoveAll(p => p.Item1 <= Time.FrameTimeDouble);
			foreach (var p in due)
				p.Item2();
		}
	}
}
