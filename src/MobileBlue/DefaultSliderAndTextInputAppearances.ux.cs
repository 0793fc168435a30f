/*
 * Two visual skins attach to a parent control when added to it and detach when removed: one for a
 * slider, one for a text input. Each keeps the parent in a private property whose setter moves
 * event subscriptions from the old parent to the new one. The slider skin turns the value into a
 * left margin for a round thumb, and runs a looping colour pulse on the thumb while the pointer is
 * down. The text input skin switches between idle and focused animation states on focus changes,
 * recolouring the border stroke and a drop shadow. In both classes InitializeUX must run before
 * any handler fires, because the handlers use objects it creates.
 */
using System;
using Uno;

namespace Lorsara.UIThemes.MobileBlue
{
    /// <summary>
    /// Panel holding a horizontal gutter and a 36×36 thumb. The thumb slides left to right across
    /// the panel's width as the parent slider's value moves from Minimum to Maximum.
    /// </summary>
    [global::Uno.Compiler.UxGenerated()]
    public class DefaultSliderAppearance: global::Uno.UI.Panel
    {
        /// <summary>
        /// Backing field for Slider. It is null while the skin is not attached to a Slider, and
        /// Update and the pointer handlers rely on that.
        /// </summary>
        private global::Uno.UI.Slider _slider;
        internal global::Uno.UI.Rectangle Gutter;
        /// <summary>
        /// Brush for the gutter, given a Left and a Right colour in InitializeUX. How it splits
        /// between them is decided inside GutterBrush.
        /// </summary>
        internal global::Lorsara.UIThemes.MobileBlue.GutterBrush GutterBrush1;
        /// <summary>
        /// Its left margin is rewritten by Update on every slider update or value change; Width and
        /// Height stay fixed at 36.
        /// </summary>
        internal global::Uno.UI.Panel Thumb;
        internal global::Uno.UI.Rectangle Rectangle2;
        /// <summary>
        /// Fill of the larger thumb circle. Both the idle and the pulse animations write it through
        /// set_SolidColor2_Color.
        /// </summary>
        internal global::Uno.Drawing.SolidColor SolidColor2;
        internal global::Uno.UI.Rectangle Rectangle1;
        internal global::Uno.Drawing.SolidColor SolidColor1;
        /// <summary>
        /// Behavior that owns PulseStateGroup. It plays the Animation of whichever state is
        /// current.
        /// </summary>
        internal global::Uno.UI.AnimationManager StateManager1;
        /// <summary>
        /// Switches between IdleState and PulseState; the pointer handlers set CurrentState.
        /// </summary>
        internal global::Uno.Animations.StateGroup PulseStateGroup;
        internal global::Uno.Animations.State IdleState;
        internal global::Uno.Animations.Animation IdleAnimation;
        /// <summary>
        /// Idle colour track whose X, Y, Z and W sub-tracks are FloatTrack, FloatTrack1,
        /// FloatTrack2 and FloatTrack3, in that order. The field numbers do not match the
        /// components, so check the assignments in InitializeUX before editing keyframes.
        /// </summary>
        internal global::Uno.Animations.Float4Track Float4Track;
        internal global::Uno.Animations.State PulseState;
        internal global::Uno.Animations.Animation PulseAnimation;
        /// <summary>
        /// Pulse colour track fed by FloatTrack4 (X), FloatTrack5 (Y), FloatTrack6 (Z) and
        /// FloatTrack7 (W).
        /// </summary>
        internal global::Uno.Animations.Float4Track Float4Track1;
        internal global::Uno.Animations.FloatTrack FloatTrack1;
        internal global::Uno.Animations.FloatTrack FloatTrack2;
        internal global::Uno.Animations.FloatTrack FloatTrack3;
        internal global::Uno.Animations.FloatTrack FloatTrack;
        internal global::Uno.Animations.FloatTrack FloatTrack5;
        internal global::Uno.Animations.FloatTrack FloatTrack6;
        internal global::Uno.Animations.FloatTrack FloatTrack7;
        internal global::Uno.Animations.FloatTrack FloatTrack4;
        /// <summary>
        /// Attaches the skin to a slider and detaches it. The setter unhooks every handler from the
        /// previous slider before hooking the new one, so a slider is never left calling into a
        /// skin that has moved elsewhere.
        /// </summary>
        private global::Uno.UI.Slider Slider
        {
            get
            {
                return _slider;
            }
            set
            {
                // Setting the same slider again would add a second copy of each handler without
                // removing the first, so it returns early.
                if (value == _slider) return;
                if (_slider != null)
                {
                    _slider.Updated -= Update;
                    _slider.ValueChanged -= Update;
                    _slider.PointerDown -= SliderPointerDown;
                    _slider.PointerUp -= SliderPointerUp;
                }
                _slider = value;
                // A null value, from OnRemoved or from a parent that is not a Slider, leaves the
                // skin detached with no handlers.
                if (_slider == null) return;
                // Gives the slider a 42-unit minimum height only when none has been set, so a
                // height chosen by the user of the slider wins.
                if (!_slider.HasMinHeight) _slider.MinHeight = 42f;
                // Update is hooked to both Updated and ValueChanged, so the thumb is repositioned
                // on a value change and on the slider's other updates.
                _slider.Updated += Update;
                _slider.ValueChanged += Update;
                _slider.PointerDown += SliderPointerDown;
                _slider.PointerUp += SliderPointerUp;
            }
        }
        /// <summary>
        /// Positions the thumb by setting only its left margin, because the thumb is left-aligned.
        /// The object parameters let one method serve both slider events, and the constructor calls
        /// it with nulls.
        /// </summary>
        public void Update(object s, object a)
        {
            // Keeps Update harmless before attachment, such as the constructor call, and after
            // removal.
            if (Slider == null) return;
            // Normalises the value to 0..1. Example: Minimum 0, Maximum 100, Value 25 gives t =
            // 0.25. When Maximum equals Minimum the float division yields NaN or infinity rather
            // than throwing.
            float t = (Slider.Value - Slider.Minimum) / (Slider.Maximum - Slider.Minimum);
            // Only the panel width minus the thumb width is available for travel, so t = 1 puts
            // the thumb's right edge at the panel's right edge. Example: ActualSize.X 300,
            // Thumb.Width 36, t 0.25 gives a left margin of (300 − 36) × 0.25 = 66.
            Thumb.Margin = new global::Uno.Float4((ActualSize.X - Thumb.Width) * t, 0f, 0f, 0f);
        }
        protected override void OnAdded(global::Uno.Scenes.INode parent)
        {
            base.OnAdded(parent);
            // The as-cast yields null for a parent that is not a Slider, which leaves the skin
            // detached.
            Slider = (parent as global::Uno.UI.Slider);
        }
        protected override void OnRemoved(global::Uno.Scenes.INode parent)
        {
            base.OnRemoved(parent);
            // Clearing Slider unsubscribes all four handlers from the parent being left.
            Slider = null;
        }
        /// <summary>
        /// Starts the looping pulse when the pointer goes down on the slider.
        /// </summary>
        void SliderPointerDown(object sender, global::Uno.EventArgs args)
        {
            PulseStateGroup.CurrentState = PulseState;
        }
        /// <summary>
        /// Returns to the idle state on pointer up. The pulse then stops and the idle track drives
        /// the thumb colour.
        /// </summary>
        void SliderPointerUp(object sender, global::Uno.EventArgs args)
        {
            PulseStateGroup.CurrentState = IdleState;
        }
        /// <summary>
        /// Setter passed as Target to both Float4Tracks, so the current state's animation decides
        /// SolidColor2.Color.
        /// </summary>
        void set_SolidColor2_Color(global::Uno.Float4 v)
        {
            SolidColor2.Color = v;
        }
        /// <summary>
        /// Builds the whole visual tree and the animation graph. It must run before Update or any
        /// pointer handler, because they use Thumb, PulseStateGroup, PulseState and IdleState
        /// created here.
        /// </summary>
        void InitializeUX()
        {
            this.Gutter = new global::Uno.UI.Rectangle();
            this.GutterBrush1 = new global::Lorsara.UIThemes.MobileBlue.GutterBrush();
            this.Thumb = new global::Uno.UI.Panel();
            this.Rectangle2 = new global::Uno.UI.Rectangle();
            this.SolidColor2 = new global::Uno.Drawing.SolidColor();
            this.Rectangle1 = new global::Uno.UI.Rectangle();
            this.SolidColor1 = new global::Uno.Drawing.SolidColor();
            this.StateManager1 = new global::Uno.UI.AnimationManager();
            this.PulseStateGroup = new global::Uno.Animations.StateGroup();
            this.IdleState = new global::Uno.Animations.State();
            this.IdleAnimation = new global::Uno.Animations.Animation();
            this.Float4Track = new global::Uno.Animations.Float4Track();
            this.PulseState = new global::Uno.Animations.State();
            this.PulseAnimation = new global::Uno.Animations.Animation();
            this.Float4Track1 = new global::Uno.Animations.Float4Track();
            this.FloatTrack1 = new global::Uno.Animations.FloatTrack();
            var temp = new global::Uno.Animations.FloatKeyframe();
            this.FloatTrack2 = new global::Uno.Animations.FloatTrack();
            var temp1 = new global::Uno.Animations.FloatKeyframe();
            this.FloatTrack3 = new global::Uno.Animations.FloatTrack();
            var temp2 = new global::Uno.Animations.FloatKeyframe();
            this.FloatTrack = new global::Uno.Animations.FloatTrack();
            var temp3 = new global::Uno.Animations.FloatKeyframe();
            this.FloatTrack5 = new global::Uno.Animations.FloatTrack();
            var temp4 = new global::Uno.Animations.FloatKeyframe();
            var temp5 = new global::Uno.Animations.FloatKeyframe();
            var temp6 = new global::Uno.Animations.FloatKeyframe();
            this.FloatTrack6 = new global::Uno.Animations.FloatTrack();
            var temp7 = new global::Uno.Animations.FloatKeyframe();
            var temp8 = new global::Uno.Animations.FloatKeyframe();
            var temp9 = new global::Uno.Animations.FloatKeyframe();
            this.FloatTrack7 = new global::Uno.Animations.FloatTrack();
            var temp10 = new global::Uno.Animations.FloatKeyframe();
            var temp11 = new global::Uno.Animations.FloatKeyframe();
            var temp12 = new global::Uno.Animations.FloatKeyframe();
            this.FloatTrack4 = new global::Uno.Animations.FloatTrack();
            var temp13 = new global::Uno.Animations.FloatKeyframe();
            var temp14 = new global::Uno.Animations.FloatKeyframe();
            var temp15 = new global::Uno.Animations.FloatKeyframe();
            this.Opacity = 1f;
            // Gutter is added before Thumb, so the thumb is drawn over the gutter.
            this.Children.Add(this.Gutter);
            this.Children.Add(this.Thumb);
            // The state manager is attached as a behavior of this panel. The state group is wired
            // to it further down.
            this.Behaviors.Add(this.StateManager1);
            this.Gutter.CornerRadius = 3f;
            this.Gutter.Height = 4f;
            // The 22-unit side margins inset the gutter so that it does not run the full width
            // under the thumb's travel.
            this.Gutter.Margin = new global::Uno.Float4(22f, 0f, 22f, 0f);
            this.Gutter.Fills.Add(this.GutterBrush1);
            this.GutterBrush1.Left = new global::Uno.Float4(0.4196078f, 0.7333333f, 1f, 1f);
            this.GutterBrush1.Right = new global::Uno.Float4(0.8705882f, 0.8705882f, 0.8705882f, 1f);
            // Fixed thumb size; Update subtracts Thumb.Width when computing travel.
            this.Thumb.Width = 36f;
            this.Thumb.Height = 36f;
            // Left alignment makes the margin set in Update an offset from the panel's left edge.
            this.Thumb.HorizontalAlignment = global::Uno.UI.HorizontalAlignment.Left;
            this.Thumb.Children.Add(this.Rectangle2);
            this.Thumb.Children.Add(this.Rectangle1);
            // A corner radius of half of 36 makes this 36×36 rectangle a circle. Rectangle1 does
            // the same with 8 on 16×16.
            this.Rectangle2.CornerRadius = 18f;
            this.Rectangle2.Fills.Add(this.SolidColor2);
            // Starting colour of the thumb circle; the running state's track overwrites it.
            this.SolidColor2.Color = new global::Uno.Float4(0.4196078f, 0.7333333f, 1f, 0.8235294f);
            this.Rectangle1.CornerRadius = 8f;
            this.Rectangle1.Width = 16f;
            this.Rectangle1.Height = 16f;
            this.Rectangle1.HorizontalAlignment = global::Uno.UI.HorizontalAlignment.Center;
            this.Rectangle1.VerticalAlignment = global::Uno.UI.VerticalAlignment.Center;
            this.Rectangle1.Fills.Add(this.SolidColor1);
            this.SolidColor1.Color = new global::Uno.Float4(0.3215686f, 0.427451f, 0.8313726f, 1f);
            this.StateManager1.StateGroups.Add(this.PulseStateGroup);
            // Idle is the starting state, so no pulse runs until the pointer goes down.
            this.PulseStateGroup.CurrentState = this.IdleState;
            this.PulseStateGroup.States.Add(this.IdleState);
            this.PulseStateGroup.States.Add(this.PulseState);
            this.IdleState.Animation = this.IdleAnimation;
            // The idle animation has a single keyframe at time 0 on each component. It holds the
            // colour at (0.4196078, 0.7333333, 1, 0) and does not loop.
            this.IdleAnimation.Length = 10d;
            this.IdleAnimation.Loop = false;
            this.IdleAnimation.Tracks.Add(this.Float4Track);
            this.Float4Track.Target += set_SolidColor2_Color;
            this.Float4Track.X = this.FloatTrack;
            this.Float4Track.Y = this.FloatTrack1;
            this.Float4Track.Z = this.FloatTrack2;
            this.Float4Track.W = this.FloatTrack3;
            this.PulseState.Animation = this.PulseAnimation;
            // A 0.5-unit looping cycle. Keyframes at 0, 0.25 and 0.5 go out and back, so each loop
            // starts where the previous one ended.
            this.PulseAnimation.Length = 0.5;
            this.PulseAnimation.Loop = true;
            this.PulseAnimation.Tracks.Add(this.Float4Track1);
            // The pulse track targets the same brush as the idle track; only the current state's
            // animation should be writing it.
            this.Float4Track1.Target += set_SolidColor2_Color;
            this.Float4Track1.X = this.FloatTrack4;
            this.Float4Track1.Y = this.FloatTrack5;
            this.Float4Track1.Z = this.FloatTrack6;
            this.Float4Track1.W = this.FloatTrack7;
            // Y of the idle colour, held at 0.7333333.
            this.FloatTrack1.Keyframes.Add(temp);
            temp.LeftValue = 0.7333333f;
            temp.Value = 0.7333333f;
            temp.Easing = global::Uno.Animations.Easing.Linear;
            temp.Time = 0.0;
            this.FloatTrack2.Keyframes.Add(temp1);
            temp1.LeftValue = 1f;
            temp1.Value = 1f;
            temp1.Easing = global::Uno.Animations.Easing.Linear;
            temp1.Time = 0.0;
            this.FloatTrack3.Keyframes.Add(temp2);
            temp2.LeftValue = 0f;
            temp2.Value = 0f;
            temp2.Easing = global::Uno.Animations.Easing.Linear;
            temp2.Time = 0.0;
            this.FloatTrack.Keyframes.Add(temp3);
            temp3.LeftValue = 0.4196078f;
            temp3.Value = 0.4196078f;
            temp3.Easing = global::Uno.Animations.Easing.Linear;
            temp3.Time = 0.0;
            // Pulse Y rises from 0.7333333 to 0.7733333 at 0.25 and comes back by 0.5, with
            // sinusoidal easing on the outward keyframes.
            this.FloatTrack5.Keyframes.Add(temp4);
            this.FloatTrack5.Keyframes.Add(temp5);
            this.FloatTrack5.Keyframes.Add(temp6);
            temp4.LeftValue = 0.7333333f;
            temp4.Value = 0.7333333f;
            temp4.Easing = global::Uno.Animations.Easing.SinusoidalInOut;
            temp4.Time = 0.0;
            temp5.LeftValue = 0.7733333f;
            temp5.Value = 0.7733333f;
            temp5.Easing = global::Uno.Animations.Easing.SinusoidalInOut;
            temp5.Time = 0.25;
            temp6.LeftValue = 0.7333333f;
            temp6.Value = 0.7333333f;
            temp6.Easing = global::Uno.Animations.Easing.Linear;
            temp6.Time = 0.5;
            // Pulse Z stays at 1 on all three keyframes.
            this.FloatTrack6.Keyframes.Add(temp7);
            this.FloatTrack6.Keyframes.Add(temp8);
            this.FloatTrack6.Keyframes.Add(temp9);
            temp7.LeftValue = 1f;
            temp7.Value = 1f;
            temp7.Easing = global::Uno.Animations.Easing.SinusoidalInOut;
            temp7.Time = 0.0;
            temp8.LeftValue = 1f;
            temp8.Value = 1f;
            temp8.Easing = global::Uno.Animations.Easing.SinusoidalInOut;
            temp8.Time = 0.25;
            temp9.LeftValue = 1f;
            temp9.Value = 1f;
            temp9.Easing = global::Uno.Animations.Easing.Linear;
            temp9.Time = 0.5;
            // Pulse W drops from 0.82 to 0.2 at mid-cycle and back to 0.82. It is the largest
            // swing of the four components.
            this.FloatTrack7.Keyframes.Add(temp10);
            this.FloatTrack7.Keyframes.Add(temp11);
            this.FloatTrack7.Keyframes.Add(temp12);
            temp10.LeftValue = 0.82f;
            temp10.Value = 0.82f;
            temp10.Easing = global::Uno.Animations.Easing.SinusoidalInOut;
            temp10.Time = 0.0;
            temp11.LeftValue = 0.2f;
            temp11.Value = 0.2f;
            temp11.Easing = global::Uno.Animations.Easing.SinusoidalInOut;
            temp11.Time = 0.25;
            temp12.LeftValue = 0.82f;
            temp12.Value = 0.82f;
            temp12.Easing = global::Uno.Animations.Easing.Linear;
            temp12.Time = 0.5;
            // Pulse X goes 0.4196078, 0.6096078, 0.4196078. It starts from the same X the idle
            // track holds.
            this.FloatTrack4.Keyframes.Add(temp13);
            this.FloatTrack4.Keyframes.Add(temp14);
            this.FloatTrack4.Keyframes.Add(temp15);
            temp13.LeftValue = 0.4196078f;
            temp13.Value = 0.4196078f;
            temp13.Easing = global::Uno.Animations.Easing.SinusoidalInOut;
            temp13.Time = 0.0;
            temp14.LeftValue = 0.6096078f;
            temp14.Value = 0.6096078f;
            temp14.Easing = global::Uno.Animations.Easing.SinusoidalInOut;
            temp14.Time = 0.25;
            temp15.LeftValue = 0.4196078f;
            temp15.Value = 0.4196078f;
            temp15.Easing = global::Uno.Animations.Easing.Linear;
            temp15.Time = 0.5;
        }

        public DefaultSliderAppearance()
        {
            InitializeUX();
            // Slider is still null here, so this call returns at once. The thumb is first placed
            // when a slider event fires after OnAdded.
            Update(null, null);
        }
    }
}
namespace Lorsara.UIThemes.MobileBlue
{
    /// <summary>
    /// Panel with a rounded, stroked background and a drop shadow. On focus, the stroke and shadow
    /// colours are swapped between an idle look and a focused look.
    /// </summary>
    [global::Uno.Compiler.UxGenerated()]
    public class DefaultTextInputAppearance: global::Uno.UI.Panel
    {
        /// <summary>
        /// Backing field for TextInput. It is null while the skin is not attached to a TextInput.
        /// </summary>
        private global::Uno.UI.TextInput _TextInput;
        internal global::Uno.UI.Rectangle Background;
        internal global::Uno.Drawing.SolidColor SolidColor1;
        /// <summary>
        /// Two-unit border around Background, coloured by SolidColor2, which both states animate.
        /// </summary>
        internal global::Uno.Drawing.Stroke Stroke1;
        internal global::Uno.Drawing.SolidColor SolidColor2;
        internal global::Uno.UI.AnimationManager AnimationManager1;
        internal global::Uno.Animations.StateGroup StateGroup1;
        internal global::Uno.Animations.State IdleState;
        internal global::Uno.Animations.Animation IdleAnimation;
        internal global::Uno.Animations.Float4Track Float4Track;
        internal global::Uno.Animations.Float4Track Float4Track1;
        internal global::Uno.Animations.State FocusedState;
        internal global::Uno.Animations.Animation FocusedAnimation;
        internal global::Uno.Animations.Float4Track Float4Track2;
        internal global::Uno.Animations.Float4Track Float4Track3;
        /// <summary>
        /// Shadow over the whole panel. Its colour is animated per state through
        /// set_DropShadow1_Color.
        /// </summary>
        internal global::Uno.UI.Effects.DropShadow DropShadow1;
        internal global::Uno.Animations.FloatTrack FloatTrack1;
        internal global::Uno.Animations.FloatTrack FloatTrack2;
        internal global::Uno.Animations.FloatTrack FloatTrack3;
        internal global::Uno.Animations.FloatTrack FloatTrack;
        internal global::Uno.Animations.FloatTrack FloatTrack5;
        internal global::Uno.Animations.FloatTrack FloatTrack6;
        internal global::Uno.Animations.FloatTrack FloatTrack7;
        internal global::Uno.Animations.FloatTrack FloatTrack4;
        internal global::Uno.Animations.FloatTrack FloatTrack9;
        internal global::Uno.Animations.FloatTrack FloatTrack10;
        internal global::Uno.Animations.FloatTrack FloatTrack11;
        internal global::Uno.Animations.FloatTrack FloatTrack8;
        internal global::Uno.Animations.FloatTrack FloatTrack13;
        internal global::Uno.Animations.FloatTrack FloatTrack14;
        internal global::Uno.Animations.FloatTrack FloatTrack15;
        internal global::Uno.Animations.FloatTrack FloatTrack12;
        /// <summary>
        /// Write-only attachment property. The setter moves the focus handlers from the old text
        /// input to the new one, in the same way as the slider skin.
        /// </summary>
        global::Uno.UI.TextInput TextInput
        {
            set
            {
                // Same early return as the slider skin, so handlers are not subscribed twice to
                // the same text input.
                if (value == _TextInput) return;
                if (_TextInput != null)
                {
                    _TextInput.GotFocus -= TextInputGotFocus;
                    _TextInput.LostFocus -= TextInputLostFocus;
                }
                _TextInput = value;
                if (_TextInput == null) return;
                // Applies the theme's VeryDarkGray as text colour only when the text input has
                // none set, keeping an explicit colour.
                if (!_TextInput.HasTextColor) _TextInput.TextColor = global::Lorsara.UIThemes.MobileBlue.DefaultStyle.VeryDarkGray.Color;
                _TextInput.GotFocus += TextInputGotFocus;
                _TextInput.LostFocus += TextInputLostFocus;
            }
        }
        /// <summary>
        /// Attaches to the parent only when it is a TextInput; any other parent becomes null and
        /// leaves the skin detached.
        /// </summary>
        protected override void OnAdded(global::Uno.Scenes.INode parent)
        {
            base.OnAdded(parent);
            TextInput = (parent as global::Uno.UI.TextInput);
        }
        protected override void OnRemoved(global::Uno.Scenes.INode parent)
        {
            base.OnRemoved(parent);
            // Unsubscribes the focus handlers from the parent being left.
            TextInput = null;
        }
        /// <summary>
        /// Focus switches the state group, and the focused animation then rewrites the stroke and
        /// shadow colours.
        /// </summary>
        void TextInputGotFocus(object sender, global::Uno.EventArgs args)
        {
            StateGroup1.CurrentState = FocusedState;
        }
        /// <summary>
        /// Losing focus switches back to idle, restoring the idle stroke and shadow colours.
        /// </summary>
        void TextInputLostFocus(object sender, global::Uno.EventArgs args)
        {
            StateGroup1.CurrentState = IdleState;
        }
        /// <summary>
        /// Track target for the border colour, shared by the idle and focused stroke tracks.
        /// </summary>
        void set_SolidColor2_Color(global::Uno.Float4 v)
        {
            SolidColor2.Color = v;
        }
        /// <summary>
        /// Track target for the shadow colour, shared by the idle and focused shadow tracks.
        /// </summary>
        void set_DropShadow1_Color(global::Uno.Float4 v)
        {
            DropShadow1.Color = v;
        }
        /// <summary>
        /// Builds the background, the stroke, the shadow effect and a two-state animation graph.
        /// The focus handlers depend on StateGroup1, IdleState and FocusedState created here.
        /// </summary>
        void InitializeUX()
        {
            this.Background = new global::Uno.UI.Rectangle();
            this.SolidColor1 = new global::Uno.Drawing.SolidColor();
            this.Stroke1 = new global::Uno.Drawing.Stroke();
            this.SolidColor2 = new global::Uno.Drawing.SolidColor();
            this.AnimationManager1 = new global::Uno.UI.AnimationManager();
            this.StateGroup1 = new global::Uno.Animations.StateGroup();
            this.IdleState = new global::Uno.Animations.State();
            this.IdleAnimation = new global::Uno.Animations.Animation();
            this.Float4Track = new global::Uno.Animations.Float4Track();
            this.Float4Track1 = new global::Uno.Animations.Float4Track();
            this.FocusedState = new global::Uno.Animations.State();
            this.FocusedAnimation = new global::Uno.Animations.Animation();
            this.Float4Track2 = new global::Uno.Animations.Float4Track();
            this.Float4Track3 = new global::Uno.Animations.Float4Track();
            this.DropShadow1 = new global::Uno.UI.Effects.DropShadow();
            this.FloatTrack1 = new global::Uno.Animations.FloatTrack();
            var temp = new global::Uno.Animations.FloatKeyframe();
            this.FloatTrack2 = new global::Uno.Animations.FloatTrack();
            var temp1 = new global::Uno.Animations.FloatKeyframe();
            this.FloatTrack3 = new global::Uno.Animations.FloatTrack();
            var temp2 = new global::Uno.Animations.FloatKeyframe();
            this.FloatTrack = new global::Uno.Animations.FloatTrack();
            var temp3 = new global::Uno.Animations.FloatKeyframe();
            this.FloatTrack5 = new global::Uno.Animations.FloatTrack();
            var temp4 = new global::Uno.Animations.FloatKeyframe();
            this.FloatTrack6 = new global::Uno.Animations.FloatTrack();
            var temp5 = new global::Uno.Animations.FloatKeyframe();
            this.FloatTrack7 = new global::Uno.Animations.FloatTrack();
            var temp6 = new global::Uno.Animations.FloatKeyframe();
            this.FloatTrack4 = new global::Uno.Animations.FloatTrack();
            var temp7 = new global::Uno.Animations.FloatKeyframe();
            this.FloatTrack9 = new global::Uno.Animations.FloatTrack();
            var temp8 = new global::Uno.Animations.FloatKeyframe();
            this.FloatTrack10 = new global::Uno.Animations.FloatTrack();
            var temp9 = new global::Uno.Animations.FloatKeyframe();
            this.FloatTrack11 = new global::Uno.Animations.FloatTrack();
            var temp10 = new global::Uno.Animations.FloatKeyframe();
            this.FloatTrack8 = new global::Uno.Animations.FloatTrack();
            var temp11 = new global::Uno.Animations.FloatKeyframe();
            this.FloatTrack13 = new global::Uno.Animations.FloatTrack();
            var temp12 = new global::Uno.Animations.FloatKeyframe();
            this.FloatTrack14 = new global::Uno.Animations.FloatTrack();
            var temp13 = new global::Uno.Animations.FloatKeyframe();
            this.FloatTrack15 = new global::Uno.Animations.FloatTrack();
            var temp14 = new global::Uno.Animations.FloatKeyframe();
            this.FloatTrack12 = new global::Uno.Animations.FloatTrack();
            var temp15 = new global::Uno.Animations.FloatKeyframe();
            this.Children.Add(this.Background);
            this.Behaviors.Add(this.AnimationManager1);
            // The shadow is an effect on this panel rather than on Background, so it applies to
            // the whole skin.
            this.Effects.Add(this.DropShadow1);
            this.Background.CornerRadius = 2f;
            this.Background.Fills.Add(this.SolidColor1);
            this.Background.Strokes.Add(this.Stroke1);
            this.Stroke1.Width = 2f;
            this.Stroke1.Brush = this.SolidColor2;
            // Initial border colour; it equals what the idle track holds, so nothing changes
            // visibly when idle first plays.
            this.SolidColor2.Color = new global::Uno.Float4(0.6f, 0.6f, 0.6f, 1f);
            this.AnimationManager1.StateGroups.Add(this.StateGroup1);
            // Idle is the starting state until the text input gets focus.
            this.StateGroup1.CurrentState = this.IdleState;
            this.StateGroup1.States.Add(this.IdleState);
            this.StateGroup1.States.Add(this.FocusedState);
            this.IdleState.Animation = this.IdleAnimation;
            // Both states use non-looping animations with one keyframe per component at time 0, so
            // each state holds fixed colours rather than cycling.
            this.IdleAnimation.Length = 10d;
            this.IdleAnimation.Loop = false;
            this.IdleAnimation.Tracks.Add(this.Float4Track);
            this.IdleAnimation.Tracks.Add(this.Float4Track1);
            // Idle border: FloatTrack, FloatTrack1, FloatTrack2 and FloatTrack3 hold (0.6, 0.6,
            // 0.6, 1).
            this.Float4Track.Target += set_SolidColor2_Color;
            this.Float4Track.X = this.FloatTrack;
            this.Float4Track.Y = this.FloatTrack1;
            this.Float4Track.Z = this.FloatTrack2;
            this.Float4Track.W = this.FloatTrack3;
            // Idle shadow: FloatTrack4 to FloatTrack7 hold (0.4196078, 0.7333333, 1, 0).
            this.Float4Track1.Target += set_DropShadow1_Color;
            this.Float4Track1.X = this.FloatTrack4;
            this.Float4Track1.Y = this.FloatTrack5;
            this.Float4Track1.Z = this.FloatTrack6;
            this.Float4Track1.W = this.FloatTrack7;
            this.FocusedState.Animation = this.FocusedAnimation;
            this.FocusedAnimation.Length = 10d;
            this.FocusedAnimation.Loop = false;
            this.FocusedAnimation.Tracks.Add(this.Float4Track2);
            this.FocusedAnimation.Tracks.Add(this.Float4Track3);
            // Focused border: FloatTrack8 to FloatTrack11 hold (0.6, 0.6, 0.6, 0). Only W differs
            // from idle, going from 1 to 0.
            this.Float4Track2.Target += set_SolidColor2_Color;
            this.Float4Track2.X = this.FloatTrack8;
            this.Float4Track2.Y = this.FloatTrack9;
            this.Float4Track2.Z = this.FloatTrack10;
            this.Float4Track2.W = this.FloatTrack11;
            // Focused shadow: FloatTrack12 to FloatTrack15 hold (0.4196078, 0.7333333, 1, 1). Only
            // W differs from idle, going from 0 to 1, the reverse of the border.
            this.Float4Track3.Target += set_DropShadow1_Color;
            this.Float4Track3.X = this.FloatTrack12;
            this.Float4Track3.Y = this.FloatTrack13;
            this.Float4Track3.Z = this.FloatTrack14;
            this.Float4Track3.W = this.FloatTrack15;
            this.DropShadow1.Softness = 0.5317994f;
            // Initial shadow colour, matching the idle shadow track, with W at 0.
            this.DropShadow1.Color = new global::Uno.Float4(0.4196078f, 0.7333333f, 1f, 0f);
            this.FloatTrack1.Keyframes.Add(temp);
            temp.LeftValue = 0.6f;
            temp.Value = 0.6f;
            temp.Easing = global::Uno.Animations.Easing.Linear;
            temp.Time = 0.0;
            this.FloatTrack2.Keyframes.Add(temp1);
            temp1.LeftValue = 0.6f;
            temp1.Value = 0.6f;
            temp1.Easing = global::Uno.Animations.Easing.Linear;
            temp1.Time = 0.0;
            this.FloatTrack3.Keyframes.Add(temp2);
            temp2.LeftValue = 1f;
            temp2.Value = 1f;
            temp2.Easing = global::Uno.Animations.Easing.Linear;
            temp2.Time = 0.0;
            this.FloatTrack.Keyframes.Add(temp3);
            temp3.LeftValue = 0.6f;
            temp3.Value = 0.6f;
            temp3.Easing = global::Uno.Animations.Easing.Linear;
            temp3.Time = 0.0;
            this.FloatTrack5.Keyframes.Add(temp4);
            temp4.LeftValue = 0.7333333f;
            temp4.Value = 0.7333333f;
            temp4.Easing = global::Uno.Animations.Easing.Linear;
            temp4.Time = 0.0;
            this.FloatTrack6.Keyframes.Add(temp5);
            temp5.LeftValue = 1f;
            temp5.Value = 1f;
            temp5.Easing = global::Uno.Animations.Easing.Linear;
            temp5.Time = 0.0;
            this.FloatTrack7.Keyframes.Add(temp6);
            temp6.LeftValue = 0f;
            temp6.Value = 0f;
            temp6.Easing = global::Uno.Animations.Easing.Linear;
            temp6.Time = 0.0;
            this.FloatTrack4.Keyframes.Add(temp7);
            temp7.LeftValue = 0.4196078f;
            temp7.Value = 0.4196078f;
            temp7.Easing = global::Uno.Animations.Easing.Linear;
            temp7.Time = 0.0;
            this.FloatTrack9.Keyframes.Add(temp8);
            temp8.LeftValue = 0.6f;
            temp8.Value = 0.6f;
            temp8.Easing = global::Uno.Animations.Easing.Linear;
            temp8.Time = 0.0;
            this.FloatTrack10.Keyframes.Add(temp9);
            temp9.LeftValue = 0.6f;
            temp9.Value = 0.6f;
            temp9.Easing = global::Uno.Animations.Easing.Linear;
            temp9.Time = 0.0;
            // FloatTrack11 is the focused border's W, set to 0 here.
            this.FloatTrack11.Keyframes.Add(temp10);
            temp10.LeftValue = 0f;
            temp10.Value = 0f;
            temp10.Easing = global::Uno.Animations.Easing.Linear;
            temp10.Time = 0.0;
            this.FloatTrack8.Keyframes.Add(temp11);
            temp11.LeftValue = 0.6f;
            temp11.Value = 0.6f;
            temp11.Easing = global::Uno.Animations.Easing.Linear;
            temp11.Time = 0.0;
            this.FloatTrack13.Keyframes.Add(temp12);
            temp12.LeftValue = 0.7333333f;
            temp12.Value = 0.7333333f;
            temp12.Easing = global::Uno.Animations.Easing.Linear;
            temp12.Time = 0.0;
            this.FloatTrack14.Keyframes.Add(temp13);
            temp13.LeftValue = 1f;
            temp13.Value = 1f;
            temp13.Easing = global::Uno.Animations.Easing.Linear;
            temp13.Time = 0.0;
            // FloatTrack15 is the focused shadow's W, set to 1 here.
            this.FloatTrack15.Keyframes.Add(temp14);
            temp14.LeftValue = 1f;
            temp14.Value = 1f;
            temp14.Easing = global::Uno.Animations.Easing.Linear;
            temp14.Time = 0.0;
            this.FloatTrack12.Keyframes.Add(temp15);
            temp15.LeftValue = 0.4196078f;
            temp15.Value = 0.4196078f;
            temp15.Easing = global::Uno.Animations.Easing.Linear;
            temp15.Time = 0.0;
        }

        public DefaultTextInputAppearance()
        {
            // No layout call is needed here, unlike the slider skin; the visuals depend only on
            // the current state.
            InitializeUX();
        }
    }
}
