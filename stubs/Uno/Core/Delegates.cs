// Stand-in for the Uno engine: the core delegate, event-argument and exception types.
namespace Uno
{
	public delegate void Action();
	public delegate void Action<T>(T arg);

	public class EventArgs : System.EventArgs
	{
		public static new readonly EventArgs Empty = new EventArgs();
	}

	public class Exception : System.Exception
	{
		public Exception()
		{
		}

		public Exception(string message) : base(message)
		{
		}
	}
}
