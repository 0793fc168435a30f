/*
 * Walks up through Parent links and returns the nearest provider's navigation context, or null at
 * the root.
 */
namespace Uno.UI {
	using Uno.Scenes;

	public static class NavigationExtensions
	{
		public static INavigationContext FindNavigationContext(this INode elm) {
			if (elm is INavigationContextProvider) return (elm as INavigationContextProvider).NavigationContext;
			if (elm.Parent != null) return FindNavigationContext(elm.Parent);
			return null;
		}
	}
}
