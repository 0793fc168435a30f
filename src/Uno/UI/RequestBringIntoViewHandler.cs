/*
 * A delegate type for handlers that take a sender and RequestBringIntoViewArgs.
 */
namespace Uno.UI
{
	public delegate void RequestBringIntoViewHandler(object sender, RequestBringIntoViewArgs args);
}
