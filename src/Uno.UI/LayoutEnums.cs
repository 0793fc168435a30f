/*
 * Layout enums for the UI. MeasureFlags is a bit set: Fill combines both fill bits (value 12), and
 * the Stretched names alias the fill flags, so testing one tests the other.
 */
namespace Uno.UI
{
	public enum Visibility
	{
		Visible,
		Collapsed
	}

	public enum HorizontalAlignment
	{
		Stretch,
		Left,
		Center,
		Right
	}

	public enum VerticalAlignment
	{
		Stretch,
		Top,
		Center,
		Bottom
	}

	[System.Flags]
	public enum MeasureFlags
	{
		UseMinimumHorizontal = 1,
		UseMinimumVertical = 2,
		HorizontalFill = 4,
		VerticalFill = 8,
		Fill = HorizontalFill | VerticalFill,
		StretchedHorizontal = HorizontalFill,
		StretchedVertical = VerticalFill
	}

	public enum Orientation
	{
		Vertical,
		Horizontal
	}

	public enum Dock
	{
		Left,
		Top,
		Right,
		Bottom
	}

	public enum DrawOrder
	{
		Forward,
		Backward
	}
}
