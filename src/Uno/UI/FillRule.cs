/*
 * The two standard path fill rules, NonZero and EvenOdd.
 */
namespace Uno.UI
{
	public enum FillRule
	{
		NonZero,
		EvenOdd
	}
}
