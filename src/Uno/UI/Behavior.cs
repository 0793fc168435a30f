/*
 * Base for behaviors attached to elements; Added and Removed are hooks that do nothing unless a
 * subclass overrides them.
 */
namespace Uno.UI
{
	public abstract class Behavior
	{
		public virtual void Added(Element element)
		{
		}

		public virtual void Removed()
		{
		}
	}
}
