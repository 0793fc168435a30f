// Stand-in for the Uno engine: a processing step whose output can be read and which tells when it changes.
namespace Uno.Scenes
{
	public interface IOutput<T>
	{
		event Action OutputChanged;
		T Output { get; }
	}
}
