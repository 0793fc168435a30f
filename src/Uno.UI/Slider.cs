/*
 * Turns horizontal pointer positions into Value by mapping the padded content rectangle, inset a
 * further 22 units on each side, linearly onto Minimum to Maximum. Example: with range 0 to 100
 * and content spanning 0 to 244, the track runs 22 to 222 and x = 122 gives 50.
 */
using System;
using Uno;
using Uno.Scenes;
using Uno.Graphics;
using Uno.Designer;
namespace Uno.UI
{
	[Spawnable]
	public class Slider: RangeControl
	{
		Float2 toCircle;
		void UpdateValue(Float2 pos)
		{
			Value = PositionToValue(pos);
		}
		float PositionToValue(Float2 pos)
		{
			Rect rc = new Rect(new Float2(Padding.X, Padding.Y), ActualSize - new Float2(Padding.X, Padding.Y)
                        - new Float2(Padding.Z, Padding.W));
			return Math.Clamp(Remap(pos.X, rc.Left + 22, rc.Right - 22, Minimum, Maximum), Minimum, Maximum);
		}
		Float2 ValueToPosition(float val)
		{
			val = Math.Clamp(val, Minimum, Maximum);
			Rect rc = new Rect(new Float2(Padding.X, Padding.Y), ActualSize - new Float2(Padding.X, Padding.Y)
                        - new Float2(Padding.Z, Padding.W));
			return new Float2(Remap(val, Minimum, Maximum, rc.Left + 22, rc.Right - 22), rc.Center.Y);
		}
		float Remap(float val, float min, float max, float newMin, float newMax)
		{
			return ((val - min) / (max - min)) * (newMax - newMin) + newMin;
		}
		protected override void OnPointerDown(PointerDownArgs c)
		{
			c.CapturePointer();
			var p = FromAbsolute(c.PointCoord);
			// A press within 22 units of the thumb keeps the pointer-to-thumb offset so dragging
			// does not make it jump; a press farther away moves the value straight to the pointer.
			toCircle = ValueToPosition(Value) - p;
			if (Vector.Length(toCircle) > 22) {
				toCircle = new Float2(0);
				UpdateValue(p);
			}
			base.OnPointerDown(c);
			CancelManipulation();
		}
		protected override void OnPointerMove(PointerMoveArgs c)
		{
			if (c.IsPointerCaptured) {
				UpdateValue(FromAbsolute(c.PointCoord) + toCircle);
				c.IsHandled = true;
			}
			base.OnPointerMove(c);
		}
		protected override void OnPointerUp(PointerUpArgs c)
		{
			if (c.IsPointerCaptured) {
				UpdateValue(FromAbsolute(c.PointCoord) + toCircle);
				c.ReleasePointer();
			}
			base.OnPointerUp(c);
		}
	}
}
