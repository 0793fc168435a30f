using Uno.Designer;
using Uno;
using System;
using Uno.Graphics;
using Uno.Scenes;
namespace Uno.UI
{
	/**
	* This is the base class for the slider, it contains a generic floating point value
	* between a min and a max value
	*/
	public abstract class RangeControl: Control
	{
		float _minimum;
		float _maximum = 100;
		float _value = 50;
		[Group("Events")] EventHandler _valueChanged;
		[Group("Events")] public event EventHandler ValueChanged { [Group("Events")] add { _valueChanged += value; } [Group("Events")] remove { _valueChanged -= value; } }
		[Group("Common")] public float Minimum { [Group("Common")] get { return _minimum; } }
		[Group("Common")] public float Maximum { [Group("Common")] get { return _maximum; } }

		[Group("Common")]
		public float Value { [Group("Common")] get { return _value; }
			// A value below Minimum, or above Maximum when Minimum <= Maximum, is pulled into
			// range. With 0..100, 150 becomes 100. The event fires only when the stored value
			// actually changes.
			[Group("Common")] set { 
				var v = value;
				if ((v < Minimum)
				 || (!(v <= Maximum) && (Minimum <= Maximum)))
					v = Math.Min(Math.Max(Minimum, value), Maximum);
				if (_value != v) {
					_value = v;
					InvalidateVisual();
					if (_valueChanged != null) _valueChanged(this, EventArgs.Empty);
				}
	        }
        }
	}
}
