// Stand-in for the Uno engine: a style, applied to the nodes below the one that holds it.
namespace Uno.Scenes
{
	public class Style
	{
		public virtual void Apply(object target)
		{
		}
	}
}
