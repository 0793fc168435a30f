// Stand-in for the Uno engine: a processing step whose output can be read.
namespace Uno.Scenes
{
	public interface IOutput<T>
	{
		T Output { get; }
	}
}
