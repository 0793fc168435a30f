/*
 * Three text alignments: Left, Center and Right.
 */
namespace Uno.UI
{
	public enum TextAlignment
	{
		Left,
		Center,
		Right
	}
}
