/*
 * Navigation contracts: an element factory, going back, a title with a change event, and saving
 * and restoring a page's state.
 */
namespace Uno.UI
{
	public delegate Element ElementFactory();

	public interface INavigationContext
	{
		void GoBack();
	}

	public interface INavigationContextProvider
	{
		INavigationContext NavigationContext { get; }
	}

	public interface ITitleElement
	{
		string Title { get; }
		event Action TitleChanged;
	}

	public interface IPage
	{
		object SaveState();
		void RestoreState(object state);
	}
}
