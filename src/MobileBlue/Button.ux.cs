/*
 * Supplies the default look of a Button as a rounded rectangle whose fill colour is driven by a
 * four-state animation group. When added under a Button, it adopts that parent through the Button
 * property. It fills in any text, colour, alignment and padding the button has not set itself, and
 * subscribes to the button's enabled and pointer events. Each of those events funnels into
 * UpdateState, which picks Disabled, Pressed or Idle. The state group then blends the rectangle's
 * SolidColor1 toward that state's colour through the set_SolidColor1_Color callback.
 */
using Uno;
using Uno.UI;
using Uno.Drawing;

namespace Lorsara.UIThemes.MobileBlue
{
	[Uno.Compiler.UxGenerated]
	public class DefaultButtonAppearance : Panel
	{
		/// <summary>
		/// Parent button currently styled; it is null while detached, which UpdateState treats as
		/// disabled.
		/// </summary>
		Button _button;
		/// <summary>
		/// Set by pointer down and cleared by pointer up; it is only consulted while a button is
		/// present and enabled.
		/// </summary>
		bool _isPressed = false;

		internal Uno.UI.Rectangle Rectangle1;
		internal Uno.Drawing.SolidColor SolidColor1;
		internal Uno.UI.AnimationManager AnimationManager1;
		internal Uno.Animations.StateGroup StateGroup1;
		internal Uno.Animations.State IdleState;
		internal Uno.Animations.Animation Animation2;
		internal Uno.Animations.Float4Track Float4Track2;
		internal Uno.Animations.State IdleState2;
		internal Uno.Animations.Animation Animation22;
		internal Uno.Animations.Float4Track Float4Track22;
		internal Uno.Animations.State PressedState;
		internal Uno.Animations.Animation Animation3;
		internal Uno.Animations.Float4Track Float4Track21;
		internal Uno.Animations.State DisabledState;
		internal Uno.Animations.Animation Animation1;
		internal Uno.Animations.Float4Track Float4Track1;
		internal Uno.Animations.FloatTrack FloatTrack4;
		internal Uno.Animations.FloatTrack FloatTrack5;
		internal Uno.Animations.FloatTrack FloatTrack6;
		internal Uno.Animations.FloatTrack FloatTrack7;
		internal Uno.Animations.FloatTrack FloatTrack8;
		internal Uno.Animations.FloatTrack FloatTrack11;
		internal Uno.Animations.FloatTrack FloatTrack21;
		internal Uno.Animations.FloatTrack FloatTrack31;
		internal Uno.Animations.FloatTrack FloatTrack81;
		internal Uno.Animations.FloatTrack FloatTrack91;
		internal Uno.Animations.FloatTrack FloatTrack101;
		internal Uno.Animations.FloatTrack FloatTrack111;

		Button Button
		{
			get { return _button;}
			set
			{
				// Reassigning the same button returns early, so handlers are not subscribed twice
				// to one button and defaults are not reapplied.
				if (value == _button)
					return;
				// Handlers come off the old button before the field changes, so that button stops
				// driving this appearance's state.
				if (_button != null)
				{
					_button.IsEnabledChanged -= ButtonIsEnabledChanged;
					_button.PointerDown -= OnPointerDown;
					_button.PointerUp -= OnPointerUp;
				}
				_button = value;
				if (_button != null)
				{
					// Each Has check leaves values the button already set untouched, so only
					// missing ones get theme defaults, e.g. a padding of 20 on all sides.
					if (!_button.HasText)
						_button.Text = "BUTTON";
					if (!_button.HasTextColor)
						_button.TextColor = global::Lorsara.UIThemes.MobileBlue.DefaultStyle.White.Color;
					if (!_button.HasHorizontalContentAlignment)
						_button.HorizontalContentAlignment = HorizontalAlignment.Center;
					if (!_button.HasVerticalContentAlignment)
						_button.VerticalContentAlignment = VerticalAlignment.Center;
					if (!_button.HasPadding)
						_button.Padding = new Float4(20);
					_button.IsEnabledChanged += ButtonIsEnabledChanged;
					_button.PointerDown += OnPointerDown;
					_button.PointerUp += OnPointerUp;
				}
				// Runs even when the new value is null, which moves the state group to
				// DisabledState.
				UpdateState();
			}
		}

		public DefaultButtonAppearance()
		{
			InitializeUX();
		}

		void ButtonIsEnabledChanged(object sender, EventArgs args)
		{
			UpdateState();
		}

		protected override void OnAdded(Uno.Scenes.INode parent)
		{
			base.OnAdded(parent);
			// A parent that is not a Button yields null, which leaves the appearance in the
			// disabled state.
			Button = parent as Button;
		}

		protected override void OnRemoved(Uno.Scenes.INode parent)
		{
			base.OnRemoved(parent);
			Button = null;
		}

		void OnPointerDown(object sender, Uno.Scenes.PointerDownArgs args)
		{
			_isPressed = true;
			UpdateState();
		}

		void OnPointerUp(object sender, Uno.Scenes.PointerUpArgs args)
		{
			_isPressed = false;
			UpdateState();
		}

		void UpdateState()
		{
			// Disabled wins over pressed: a pressed but disabled button still shows DisabledState.
			if (Button == null || !Button.IsEnabled)
				StateGroup1.CurrentState = DisabledState;
			else
				StateGroup1.CurrentState = _isPressed ? PressedState : IdleState;
		}

		/// <summary>
		/// Target callback shared by all four Float4Tracks; each feeds its interpolated colour
		/// here.
		/// </summary>
		void set_SolidColor1_Color(Uno.Float4 v)
		{
			SolidColor1.Color = v;
		}

		void InitializeUX()
		{
			this.Rectangle1 = new Uno.UI.Rectangle();
			this.SolidColor1 = new Uno.Drawing.SolidColor();
			this.AnimationManager1 = new Uno.UI.AnimationManager();
			this.StateGroup1 = new Uno.Animations.StateGroup();
			this.IdleState = new Uno.Animations.State();
			this.Animation2 = new Uno.Animations.Animation();
			this.Float4Track2 = new Uno.Animations.Float4Track();
			this.IdleState2 = new Uno.Animations.State();
			this.Animation22 = new Uno.Animations.Animation();
			this.Float4Track22 = new Uno.Animations.Float4Track();
			this.PressedState = new Uno.Animations.State();
			this.Animation3 = new Uno.Animations.Animation();
			this.Float4Track21 = new Uno.Animations.Float4Track();
			this.DisabledState = new Uno.Animations.State();
			this.Animation1 = new Uno.Animations.Animation();
			this.Float4Track1 = new Uno.Animations.Float4Track();
			this.FloatTrack4 = new Uno.Animations.FloatTrack();
			// Keyframes are held in locals because nothing refers to them after they are added to
			// their tracks below.
			Uno.Animations.FloatKeyframe temp = new Uno.Animations.FloatKeyframe();
			this.FloatTrack5 = new Uno.Animations.FloatTrack();
			Uno.Animations.FloatKeyframe temp1 = new Uno.Animations.FloatKeyframe();
			this.FloatTrack6 = new Uno.Animations.FloatTrack();
			Uno.Animations.FloatKeyframe temp2 = new Uno.Animations.FloatKeyframe();
			this.FloatTrack7 = new Uno.Animations.FloatTrack();
			Uno.Animations.FloatKeyframe temp3 = new Uno.Animations.FloatKeyframe();
			this.FloatTrack8 = new Uno.Animations.FloatTrack();
			Uno.Animations.FloatKeyframe temp4 = new Uno.Animations.FloatKeyframe();
			this.FloatTrack11 = new Uno.Animations.FloatTrack();
			Uno.Animations.FloatKeyframe temp5 = new Uno.Animations.FloatKeyframe();
			this.FloatTrack21 = new Uno.Animations.FloatTrack();
			Uno.Animations.FloatKeyframe temp6 = new Uno.Animations.FloatKeyframe();
			this.FloatTrack31 = new Uno.Animations.FloatTrack();
			Uno.Animations.FloatKeyframe temp7 = new Uno.Animations.FloatKeyframe();
			this.FloatTrack81 = new Uno.Animations.FloatTrack();
			Uno.Animations.FloatKeyframe temp8 = new Uno.Animations.FloatKeyframe();
			this.FloatTrack91 = new Uno.Animations.FloatTrack();
			Uno.Animations.FloatKeyframe temp9 = new Uno.Animations.FloatKeyframe();
			this.FloatTrack101 = new Uno.Animations.FloatTrack();
			Uno.Animations.FloatKeyframe temp10 = new Uno.Animations.FloatKeyframe();
			this.FloatTrack111 = new Uno.Animations.FloatTrack();
			Uno.Animations.FloatKeyframe temp11 = new Uno.Animations.FloatKeyframe();
			this.Children.Add(this.Rectangle1);
			// The animation manager is attached as a behavior so that it runs the state group
			// animating SolidColor1.
			this.Behaviors.Add(this.AnimationManager1);
			this.Rectangle1.CornerRadius = 2F;
			this.Rectangle1.Fills.Add(this.SolidColor1);
			// This starting fill equals the Idle state's final colour, so nothing jumps before the
			// first state change.
			this.SolidColor1.Color = new Uno.Float4(0.3215686F, 0.427451F, 0.8313726F, 1F);
			this.AnimationManager1.StateGroups.Add(this.StateGroup1);
			// State changes blend over 0.1 instead of switching instantly.
			this.StateGroup1.AutoTransitionDuration = 0.1F;
			// Idle is the initial state, and UpdateState replaces it as soon as a button is
			// attached or changed.
			this.StateGroup1.CurrentState = this.IdleState;
			this.StateGroup1.States.Add(this.IdleState);
			this.StateGroup1.States.Add(this.IdleState2);
			this.StateGroup1.States.Add(this.PressedState);
			this.StateGroup1.States.Add(this.DisabledState);
			this.IdleState.Animation = this.Animation2;
			// Every state animation has length 10 and does not loop. Every keyframe in this method
			// sits at time 0, so each channel track holds one value from the start.
			this.Animation2.Length = 10D;
			this.Animation2.Loop = false;
			this.Animation2.Tracks.Add(this.Float4Track2);
			this.Float4Track2.Target += this.set_SolidColor1_Color;
			// X, Y, Z and W feed the red, green, blue and alpha of the fill. Idle reads
			// FloatTrack8, 11, 21 and 31, ending at (0.3215686, 0.427451, 0.8313726, 1).
			this.Float4Track2.X = this.FloatTrack8;
			this.Float4Track2.Y = this.FloatTrack11;
			this.Float4Track2.Z = this.FloatTrack21;
			this.Float4Track2.W = this.FloatTrack31;
			this.IdleState2.Animation = this.Animation22;
			this.Animation22.Length = 10D;
			this.Animation22.Loop = false;
			this.Animation22.Tracks.Add(this.Float4Track22);
			this.Float4Track22.Target += this.set_SolidColor1_Color;
			// IdleState2 reads the same four channel tracks as IdleState, so editing FloatTrack8,
			// 11, 21 or 31 changes both states.
			this.Float4Track22.X = this.FloatTrack8;
			this.Float4Track22.Y = this.FloatTrack11;
			this.Float4Track22.Z = this.FloatTrack21;
			this.Float4Track22.W = this.FloatTrack31;
			this.PressedState.Animation = this.Animation3;
			this.Animation3.Length = 10D;
			this.Animation3.Loop = false;
			this.Animation3.Tracks.Add(this.Float4Track21);
			this.Float4Track21.Target += this.set_SolidColor1_Color;
			this.Float4Track21.X = this.FloatTrack81;
			this.Float4Track21.Y = this.FloatTrack91;
			this.Float4Track21.Z = this.FloatTrack101;
			// Pressed reads FloatTrack81, 91, 101 and 111, ending at (0.4196078, 0.7333333, 1, 1),
			// which is lighter than the idle colour.
			this.Float4Track21.W = this.FloatTrack111;
			this.DisabledState.Animation = this.Animation1;
			this.Animation1.Length = 10D;
			this.Animation1.Loop = false;
			this.Animation1.Tracks.Add(this.Float4Track1);
			this.Float4Track1.Target += this.set_SolidColor1_Color;
			// Disabled reads FloatTrack4 to 7, ending at (0.8705882, 0.8705882, 0.8705882, 1), an
			// even grey.
			this.Float4Track1.X = this.FloatTrack4;
			this.Float4Track1.Y = this.FloatTrack5;
			this.Float4Track1.Z = this.FloatTrack6;
			this.Float4Track1.W = this.FloatTrack7;
			this.FloatTrack4.Keyframes.Add(temp);
			temp.LeftValue = 1F;
			temp.Value = 0.8705882F;
			// IsSplit is set only on the three red-channel keyframes, the one channel whose
			// LeftValue differs from its Value in each state. Here the values are 1 and 0.8705882.
			temp.IsSplit = true;
			temp.Easing = Uno.Animations.Easing.Linear;
			temp.Time = 0D;
			this.FloatTrack5.Keyframes.Add(temp1);
			temp1.LeftValue = 0.8705882F;
			temp1.Value = 0.8705882F;
			temp1.Easing = Uno.Animations.Easing.Linear;
			temp1.Time = 0D;
			this.FloatTrack6.Keyframes.Add(temp2);
			temp2.LeftValue = 0.8705882F;
			temp2.Value = 0.8705882F;
			temp2.Easing = Uno.Animations.Easing.Linear;
			temp2.Time = 0D;
			this.FloatTrack7.Keyframes.Add(temp3);
			temp3.LeftValue = 1F;
			temp3.Value = 1F;
			temp3.Easing = Uno.Animations.Easing.Linear;
			temp3.Time = 0D;
			this.FloatTrack8.Keyframes.Add(temp4);
			temp4.LeftValue = 0.8705882F;
			temp4.Value = 0.3215686F;
			// For the idle red channel, LeftValue 0.8705882 equals the disabled red and Value
			// 0.3215686 equals the idle red.
			temp4.IsSplit = true;
			temp4.Easing = Uno.Animations.Easing.Linear;
			temp4.Time = 0D;
			this.FloatTrack11.Keyframes.Add(temp5);
			temp5.LeftValue = 0.427451F;
			temp5.Value = 0.427451F;
			temp5.Easing = Uno.Animations.Easing.Linear;
			temp5.Time = 0D;
			this.FloatTrack21.Keyframes.Add(temp6);
			temp6.LeftValue = 0.8313726F;
			temp6.Value = 0.8313726F;
			temp6.Easing = Uno.Animations.Easing.Linear;
			temp6.Time = 0D;
			this.FloatTrack31.Keyframes.Add(temp7);
			temp7.LeftValue = 1F;
			temp7.Value = 1F;
			temp7.Easing = Uno.Animations.Easing.Linear;
			temp7.Time = 0D;
			this.FloatTrack81.Keyframes.Add(temp8);
			temp8.LeftValue = 0.3215686F;
			temp8.Value = 0.4196078F;
			// For the pressed red channel, LeftValue 0.3215686 equals the idle red and Value
			// 0.4196078 is the pressed red.
			temp8.IsSplit = true;
			temp8.Easing = Uno.Animations.Easing.Linear;
			temp8.Time = 0D;
			this.FloatTrack91.Keyframes.Add(temp9);
			temp9.LeftValue = 0.7333333F;
			temp9.Value = 0.7333333F;
			temp9.Easing = Uno.Animations.Easing.Linear;
			temp9.Time = 0D;
			this.FloatTrack101.Keyframes.Add(temp10);
			temp10.LeftValue = 1F;
			temp10.Value = 1F;
			temp10.Easing = Uno.Animations.Easing.Linear;
			temp10.Time = 0D;
			this.FloatTrack111.Keyframes.Add(temp11);
			temp11.LeftValue = 1F;
			temp11.Value = 1F;
			temp11.Easing = Uno.Animations.Easing.Linear;
			temp11.Time = 0D;
		}
	}
}
