/*
 * A toggle control whose boolean Value flips on each unhandled tap and raises ValueChanged. With
 * no Appearance, it draws an inset rounded rectangle while on.
 */
namespace Uno.UI {
	using Uno.Graphics;
	using Uno.Scenes;
	using Uno.Platform;
	using Uno.Designer;

	public delegate void EventHandler(object sender, EventArgs args);

	[Spawnable]
	public class Switch: Control
	{
		bool _value;
		[DesignerName("Value")]
		[Group("Switch")]
		public bool Value
		{
			get{ return _value; }
			set
			{
				if (_value != value) {
					_value = value;
					// The explicit-value flag is set only on a real change.
					_hasValue=true;
					OnValueChanged();
				}
			}
		}

		[Group("Events")]
		public event EventHandler ValueChanged;

		protected virtual void OnValueChanged()
		{
			if (ValueChanged != null) ValueChanged(this, new EventArgs());
			InvalidateVisual();
		}

		public virtual void ResetValue()
		{
			_value = false;
			_hasValue=false;
			OnValueChanged();
			ApplyStyle();
		}
		
		bool _hasValue;

		protected override void OnPointerTapped(Uno.Scenes.PointerTappedArgs args) {
			// The base handler runs first, and the value flips only if the tap was not marked
			// handled.
			base.OnPointerTapped(args);
			if (!args.IsHandled)
				Value = !Value;
		}

		protected override void OnDraw(Float2 origin)
		{
			if (Appearance == null) {
				base.OnDraw(origin);
				// The inset is one eighth of the size. For 64x32 the border is 8x4, so the
				// rectangle is 48x24 at origin plus (8,4), and it is drawn only when Value is
				// true.
				var border=ActualSize / 8;
				if (Value)
					RoundedRectangle.Draw(Math.Round(origin+border), ActualSize-border*2, new Float4(1), 0);
			} else {
				base.OnDraw(origin);
			}
		}
	}
}
