/*
 * A delegate type for handlers that take a sender and TextChangedArgs.
 */
namespace Uno.UI
{
	public delegate void TextChangedHandler(object sender, TextChangedArgs args);
}
