/*
 * Gives each new instance a sequential integer Handle, starting from zero.
 */
namespace Uno.UI
{
	sealed class PropertyHandle
	{
		static int _counter;
		internal readonly int Handle;

		public PropertyHandle()
		{
			Handle = _counter;
			_counter++;
		}
	}
}
