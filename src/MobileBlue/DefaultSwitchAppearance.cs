/*
 * A switch skin that draws a pill-shaped track and a 38×38 thumb holding a cross icon and a tick
 * icon, and animates them through two state groups. One group sets the thumb's position (left
 * margin 2 when off, 60 when on), and the other sets its look (fill, shadow and which icon shows).
 * When the panel is added under a Switch, it mirrors the switch's Value into both groups. A tap
 * toggles Value, and a horizontal drag scrubs the position group directly. On release the thumb
 * settles at the nearer end and that result is written back to the Switch. A non-null
 * _dragTransition marks a drag in progress and stops Value changes from resetting the states.
 */
using Uno;
using Uno.UI;
using Uno.UI.Effects;
using Uno.Animations;
using Uno.Drawing;
using Uno.Scenes;
namespace Lorsara.UIThemes.MobileBlue
{
    public class DefaultSwitchAppearance : Panel
    {
        /// <summary>
        /// The Switch parent, or null when the panel is detached or its parent is not a Switch; it
        /// is assigned only through the Switch property, so each subscription to ValueChanged is
        /// paired with a removal.
        /// </summary>
        private Switch _switch;
        /// <summary>
        /// Set in OnPointerDown and cleared in OnPointerUp; its Progress (0 = PositionOffState, 1 =
        /// PositionOnState) is driven by pointer X while a drag lasts.
        /// </summary>
        ControlledProgressTransition _dragTransition;
        /// <summary>
        /// Progress at the moment of press: 0 if the thumb looked off, 1 if it looked on, so a drag
        /// continues from where the thumb already sits.
        /// </summary>
        private float _startAmount;
        private float _startXPos;

        internal Rectangle Background;
        internal SolidColor SolidColor1;
        internal Stroke Stroke2;
        internal SolidColor SolidColor4;
        internal Panel ThumbPanel;
        internal Rectangle ThumbBackground;
        internal SolidColor SolidColor2;
        internal Path X;
        internal Stroke Stroke1;
        internal SolidColor SolidColor3;
        internal Path Check;
        internal Stroke Stroke11;
        internal SolidColor SolidColor31;
        internal Stroke Stroke111;
        internal SolidColor SolidColor311;
        internal DropShadow DropShadow1;
        internal AnimationManager AnimationManager2;
        internal StateGroup PositionStateGroup;
        internal State PositionOffState;
        internal Animation Animation3;
        internal Float4Track Float4Track;
        internal FloatTrack FloatTrack1;
        internal FloatTrack FloatTrack2;
        internal FloatTrack FloatTrack3;
        internal FloatTrack FloatTrack8;
        internal State PositionOnState;
        internal Animation Animation4;
        internal Float4Track Float4Track31;
        internal FloatTrack FloatTrack131;
        internal FloatTrack FloatTrack141;
        internal FloatTrack FloatTrack151;
        internal FloatTrack FloatTrack161;
        internal StateGroup ThumbStateGroup;
        internal State ThumbOffState;
        internal Animation Animation1;
        internal Float4Track Float4Track1;
        internal FloatTrack FloatTrack4;
        internal FloatTrack FloatTrack5;
        internal FloatTrack FloatTrack6;
        internal FloatTrack FloatTrack7;
        internal Float4Track Float4Track2;
        internal FloatTrack FloatTrack9;
        internal FloatTrack FloatTrack10;
        internal FloatTrack FloatTrack11;
        internal FloatTrack FloatTrack13;
        internal State ThumbOnState;
        internal Animation Animation2;
        internal Float4Track Float4Track21;
        internal FloatTrack FloatTrack81;
        internal FloatTrack FloatTrack91;
        internal FloatTrack FloatTrack101;
        internal FloatTrack FloatTrack111;
        internal Float4Track Float4Track3;
        internal FloatTrack FloatTrack14;
        internal FloatTrack FloatTrack15;
        internal FloatTrack FloatTrack16;
        internal FloatTrack FloatTrack18;

        public DefaultSwitchAppearance()
        {
            InitializeUX();
        }

        /// <summary>
        /// The setter unhooks the old switch, hooks the new one and immediately applies its current
        /// Value, so the states never lag behind the attached switch.
        /// </summary>
        Switch Switch
        {
            get { return _switch; }
            set
            {
                // Returning on the same switch keeps SwitchValueChanged from being subscribed
                // twice.
                if (value == _switch) return;
                if (_switch != null) _switch.ValueChanged -= SwitchValueChanged;
                _switch = value;
                if (_switch == null) return;
                // A switch with no explicit minimum size inherits this panel's 100×42.
                if (!_switch.HasMinWidth) _switch.MinWidth = Width;
                if (!_switch.HasMinHeight) _switch.MinHeight = Height;
                _switch.ValueChanged += SwitchValueChanged;
                SetStatesFromValue(_switch.Value);
            }
        }

        void SwitchValueChanged(object sender, EventArgs args)
        {
            // During a drag, value changes do not snap the states; OnPointerUp sets Value while
            // _dragTransition is still set, and itself sets the thumb state and starts the
            // position tween.
            if (_dragTransition != null) return;
            SetStatesFromValue(Switch.Value);
        }

        protected override void OnAdded(INode parent)
        {
            base.OnAdded(parent);
            // The `as` cast gives null for a non-Switch parent, leaving the panel unattached.
            Switch = parent as Switch;
        }

        protected override void OnRemoved(INode parent)
        {
            base.OnRemoved(parent);
            // Detaching unsubscribes from the old switch through the property setter.
            Switch = null;
        }

        /**
        Sets up (`ControlledProgressTransition`) and begins (capture and start to track input events on node) a new transition on the StateGroup when a new poiter down event is recived and none are already present.

        The `_startAmount` child progress of ControlledProgressTransition is set accord to if thumb is in on or off state and _startXPos x-coordinate as event x-coordinate.
        Thus when move events are recived, information about beginning and end point can be used to calculate a new point to set child progress.
        */
        protected override void OnPointerDown(PointerDownArgs args)
        {
            // If the pointer is already captured, some other handler owns it, and no drag starts
            // here.
            if (args.IsPointerCaptured) return;
            args.CapturePointer();
            _dragTransition = new ControlledProgressTransition(PositionStateGroup, PositionOffState, PositionOnState, EasingFunctions.Linear);

            // The thumb group tells which end the thumb starts from; it is only changed together
            // with the value, so it is taken as the value seen at press.
            _startAmount = ThumbStateGroup.CurrentState == ThumbOffState
                ? 0 : 1;
            _startXPos = args.PointCoord.X;
            PositionStateGroup.BeginTransition(_dragTransition);
            // Applied right after beginning the transition; with no movement yet, the progress
            // equals _startAmount, so the thumb does not jump on press.
            UpdateDragTransitionAmount(args);
            base.OnPointerDown(args);
        }

        protected override void OnPointerMove(PointerMoveArgs args)
        {
            if (!args.IsPointerCaptured) return;
            UpdateDragTransitionAmount(args);
            base.OnPointerMove(args);
        }

        protected override void OnPointerUp(PointerUpArgs args)
        {
            // Nothing happens unless a drag started in OnPointerDown and the pointer is still
            // captured or the event was marked handled.
            if ((!args.IsPointerCaptured && !args.IsHandled) || _dragTransition == null) return;
            args.ReleasePointer();
            // Whichever end is nearer wins. With progress 0.7 the switch turns on and the tween
            // runs off→on from 0.7. With progress 0.3 it turns off and the tween runs on→off from
            // 1 − 0.3 = 0.7; the inverted progress puts the thumb back at the same spot because
            // from and to are swapped.
            var switchingOn = _dragTransition.Progress >= 0.5;
            var progress = switchingOn
                    ? _dragTransition.Progress
                    : 1 - _dragTransition.Progress;
            // With no switch attached, the visuals still settle even though there is no value to
            // write.
            if (Switch != null)
                Switch.Value = switchingOn;
            // The look switches straight to its end state; only position is tweened from where the
            // finger left it.
            ThumbStateGroup.CurrentState = ThumbStateFromValue(switchingOn);
            PositionStateGroup.BeginTransition(
                new TweenTransition(
                    stateGroup:PositionStateGroup,
                    fromState: PositionStateFromValue(!switchingOn),
                    toState:PositionStateFromValue(switchingOn),
                    autoTransitionDuration: PositionStateGroup.AutoTransitionDuration,
                    easingFunction: EasingFunctions.Linear,
                    progress: progress));
            // Clearing this re-enables SwitchValueChanged syncing for later value changes.
            _dragTransition = null;
            base.OnPointerUp(args);
        }

        /*Defines new _dragTransition progress with initial child progress and coordinate movement as input and then redraws switch ui to achieve the thumb mimic effect.*/
        void UpdateDragTransitionAmount(PointerEventArgs args)
        {
            // The thumb travels across the panel width less its own width. In the 100-wide panel
            // with a 38-wide thumb, that gives 62. Starting off (0) and moving +31 gives 0.5.
            // Starting on (1) and moving −20 gives 1 − 20/62 ≈ 0.68. Moving +100 from off gives
            // 1.61, which the clamp holds to 1.
            var thumbWidth = ThumbPanel.ActualSize.X;
            _dragTransition.Progress = Math.Clamp(
                _startAmount + (args.PointCoord.X - _startXPos)
                    / (ActualSize.X - thumbWidth), 0, 1);
        }

        protected override void OnPointerTapped(PointerTappedArgs args)
        {
            // Without a switch, a tap does nothing. Otherwise the new Value reaches
            // SwitchValueChanged, which resyncs both groups unless a drag is in progress.
            if (Switch == null) return;
            Switch.Value = !Switch.Value;
            args.IsHandled = true;
        }

        /// <summary>
        /// Both groups are switched together, so the thumb's look and position always come from the
        /// same value.
        /// </summary>
        void SetStatesFromValue(bool value)
        {
            ThumbStateGroup.CurrentState = ThumbStateFromValue(value);
            PositionStateGroup.CurrentState = PositionStateFromValue(value);
        }

        State ThumbStateFromValue(bool value)
        {
            return value ? ThumbOnState : ThumbOffState;
        }

        State PositionStateFromValue(bool value)
        {
            return value ? PositionOnState : PositionOffState;
        }

        /// <summary>
        /// This is the target of both position tracks. Off gives margin (2,0,0,0) and on gives
        /// (60,0,0,0). A 38-wide thumb then spans 2–40 or 60–98, leaving 2 units of space at either
        /// end of the 100-wide track.
        /// </summary>
        void SetThumbPanelMargin(Float4 value)
        {
            ThumbPanel.Margin = value;
        }

        /// <summary>
        /// SolidColor2 is the thumb's fill, so the thumb animations recolor it by changing this
        /// shared brush.
        /// </summary>
        void SetThumbColor(Float4 value)
        {
            SolidColor2.Color = value;
        }

        void SetShadowColor(Float4 value)
        {
            DropShadow1.Color = value;
        }

        /// <summary>
        /// Check and X opacities are set in opposite pairs by the thumb states, so exactly one icon
        /// shows at each end state.
        /// </summary>
        void SetCheckOpacity(float value)
        {
            Check.Opacity = value;
        }

        void SetXOpacity(float value)
        {
            X.Opacity = value;
        }

        static SolidColor CreateSolidColor(Float4 color)
        {
            var solidColor = new SolidColor();
            solidColor.Color = color;
            return solidColor;
        }

        static Stroke CreateStroke(float width, Brush brush)
        {
            var stroke = new Stroke();
            stroke.Width = width;
            stroke.Brush = brush;
            return stroke;
        }

        /// <summary>
        /// Icons are sized and aligned like the thumb itself, so they overlay ThumbBackground
        /// inside ThumbPanel.
        /// </summary>
        static Path CreateIcon(string data)
        {
            var path = new Path();
            path.Data = data;
            path.Width = 38f;
            path.Height = 38f;
            path.HorizontalAlignment = HorizontalAlignment.Left;
            return path;
        }

        static Animation CreateAnimation()
        {
            var animation = new Animation();
            // Each state animation is a fixed, non-looping timeline of length 10; the state groups
            // and transitions decide how far along it is shown.
            animation.Length = 10;
            animation.Loop = false;
            return animation;
        }

        /// <summary>
        /// Builds a track with one linear keyframe at time 0. Only calls with isSplit true pass a
        /// LeftValue that differs from Value; every other call passes the same number twice.
        /// </summary>
        static FloatTrack CreateTrack(float leftValue, float value, bool isSplit)
        {
            var track = new FloatTrack();
            var keyframe = new FloatKeyframe();
            track.Keyframes.Add(keyframe);
            keyframe.LeftValue = leftValue;
            keyframe.Value = value;
            if (isSplit)
                keyframe.IsSplit = true;
            keyframe.Easing = Easing.Linear;
            keyframe.Time = 0;
            return track;
        }

        /// <summary>
        /// Joins four scalar tracks as the X, Y, Z and W parts of one Float4 value, such as a
        /// margin or an RGBA color.
        /// </summary>
        static Float4Track CreateFloat4Track(FloatTrack x, FloatTrack y, FloatTrack z, FloatTrack w)
        {
            var track = new Float4Track();
            track.X = x;
            track.Y = y;
            track.Z = z;
            track.W = w;
            return track;
        }

        void InitializeUX()
        {
            // This size also becomes the attached switch's default minimum size in the Switch
            // setter.
            Width = 100f;
            Height = 42f;

            SolidColor1 = CreateSolidColor(new Float4(0.8705882f, 0.8705882f, 0.8705882f, 1f));
            SolidColor4 = CreateSolidColor(new Float4(0.8235294f, 0.8235294f, 0.8235294f, 1f));
            Stroke2 = CreateStroke(0.5f, SolidColor4);
            Background = new Rectangle();
            // A radius of 21, half of the height of 42, gives the track fully round ends.
            Background.CornerRadius = 21f;
            Background.Fills.Add(SolidColor1);
            Background.Strokes.Add(Stroke2);

            SolidColor2 = CreateSolidColor(new Float4(0.3215686f, 0.427451f, 0.8313726f, 1f));
            ThumbBackground = new Rectangle();
            ThumbBackground.CornerRadius = 38f;
            ThumbBackground.Width = 38f;
            ThumbBackground.Height = 38f;
            ThumbBackground.HorizontalAlignment = HorizontalAlignment.Left;
            ThumbBackground.Fills.Add(SolidColor2);

            SolidColor3 = CreateSolidColor(new Float4(0.8705882f, 0.8705882f, 0.8705882f, 1f));
            SolidColor3.Opacity = 1f;
            Stroke1 = CreateStroke(2f, SolidColor3);
            X = CreateIcon("m 12 12 l 14 14 m 0 -14 l -14 14");
            X.Strokes.Add(Stroke1);

            SolidColor31 = CreateSolidColor(new Float4(1f, 1f, 1f, 1f));
            SolidColor31.Opacity = 1f;
            Stroke11 = CreateStroke(2f, SolidColor31);
            SolidColor311 = CreateSolidColor(new Float4(1f, 1f, 1f, 1f));
            SolidColor311.Opacity = 1f;
            Stroke111 = CreateStroke(2f, SolidColor311);
            Check = CreateIcon("m 10 20 l 5 5 l 12 -12");
            Check.Strokes.Add(Stroke11);
            Check.Strokes.Add(Stroke111);

            DropShadow1 = new DropShadow();
            DropShadow1.Softness = 0.2171554f;
            DropShadow1.Offset = new Float2(2f, 2f);
            DropShadow1.Color = new Float4(0f, 0f, 0f, 0.1568628f);

            ThumbPanel = new Panel();
            ThumbPanel.Width = 38f;
            ThumbPanel.Height = 38f;
            ThumbPanel.HorizontalAlignment = HorizontalAlignment.Left;
            ThumbPanel.Opacity = 0.9980848f;
            ThumbPanel.Children.Add(ThumbBackground);
            ThumbPanel.Children.Add(X);
            ThumbPanel.Children.Add(Check);
            ThumbPanel.Effects.Add(DropShadow1);

            // Off position: a left margin of 2 and zero on the other sides.
            FloatTrack1 = CreateTrack(2f, 2f, false);
            FloatTrack2 = CreateTrack(0f, 0f, false);
            FloatTrack3 = CreateTrack(0f, 0f, false);
            FloatTrack8 = CreateTrack(0f, 0f, false);
            Float4Track = CreateFloat4Track(FloatTrack1, FloatTrack2, FloatTrack3, FloatTrack8);
            Float4Track.Target += SetThumbPanelMargin;
            Animation3 = CreateAnimation();
            Animation3.Tracks.Add(Float4Track);
            PositionOffState = new State();
            PositionOffState.Animation = Animation3;

            // On position: the left margin goes to 60. This split keyframe is the only track in
            // this group whose LeftValue and Value differ.
            FloatTrack131 = CreateTrack(0f, 60f, true);
            FloatTrack141 = CreateTrack(0f, 0f, false);
            FloatTrack151 = CreateTrack(0f, 0f, false);
            FloatTrack161 = CreateTrack(0f, 0f, false);
            Float4Track31 = CreateFloat4Track(FloatTrack131, FloatTrack141, FloatTrack151, FloatTrack161);
            Float4Track31.Target += SetThumbPanelMargin;
            Animation4 = CreateAnimation();
            Animation4.Tracks.Add(Float4Track31);
            PositionOnState = new State();
            PositionOnState.Animation = Animation4;

            PositionStateGroup = new StateGroup();
            // The initial state is off, matching _startAmount 0 in the thumb group's initial off
            // state until a switch is attached.
            PositionStateGroup.CurrentState = PositionOffState;
            PositionStateGroup.States.Add(PositionOffState);
            PositionStateGroup.States.Add(PositionOnState);

            // Off look: a white thumb, a fully transparent shadow, the tick hidden and the cross
            // shown.
            FloatTrack4 = CreateTrack(1f, 1f, false);
            FloatTrack5 = CreateTrack(1f, 1f, false);
            FloatTrack6 = CreateTrack(1f, 1f, false);
            FloatTrack7 = CreateTrack(1f, 1f, false);
            Float4Track1 = CreateFloat4Track(FloatTrack4, FloatTrack5, FloatTrack6, FloatTrack7);
            Float4Track1.Target += SetThumbColor;
            FloatTrack9 = CreateTrack(0f, 0f, false);
            FloatTrack10 = CreateTrack(0f, 0f, false);
            FloatTrack11 = CreateTrack(0f, 0f, false);
            FloatTrack13 = CreateTrack(0f, 0f, false);
            Float4Track2 = CreateFloat4Track(FloatTrack9, FloatTrack10, FloatTrack11, FloatTrack13);
            Float4Track2.Target += SetShadowColor;
            var offCheckOpacity = CreateTrack(0f, 0f, false);
            offCheckOpacity.Target += SetCheckOpacity;
            var offXOpacity = CreateTrack(1f, 1f, false);
            offXOpacity.Target += SetXOpacity;
            Animation1 = CreateAnimation();
            Animation1.Tracks.Add(Float4Track1);
            Animation1.Tracks.Add(Float4Track2);
            Animation1.Tracks.Add(offCheckOpacity);
            Animation1.Tracks.Add(offXOpacity);
            ThumbOffState = new State();
            ThumbOffState.Animation = Animation1;

            // On look: the thumb fill takes the same blue as SolidColor2's initial value, the
            // shadow gets alpha 0.1568628 as DropShadow1 starts with, the cross is hidden and the
            // tick shown.
            FloatTrack81 = CreateTrack(1f, 0.3215686f, true);
            FloatTrack91 = CreateTrack(0.427451f, 0.427451f, false);
            FloatTrack101 = CreateTrack(0.8313726f, 0.8313726f, false);
            FloatTrack111 = CreateTrack(1f, 1f, false);
            Float4Track21 = CreateFloat4Track(FloatTrack81, FloatTrack91, FloatTrack101, FloatTrack111);
            Float4Track21.Target += SetThumbColor;
            FloatTrack14 = CreateTrack(0f, 0f, false);
            FloatTrack15 = CreateTrack(0f, 0f, false);
            FloatTrack16 = CreateTrack(0f, 0f, false);
            FloatTrack18 = CreateTrack(0.1568628f, 0.1568628f, false);
            Float4Track3 = CreateFloat4Track(FloatTrack14, FloatTrack15, FloatTrack16, FloatTrack18);
            Float4Track3.Target += SetShadowColor;
            var onXOpacity = CreateTrack(0f, 0f, false);
            onXOpacity.Target += SetXOpacity;
            var onCheckOpacity = CreateTrack(1f, 1f, false);
            onCheckOpacity.Target += SetCheckOpacity;
            Animation2 = CreateAnimation();
            Animation2.Tracks.Add(Float4Track21);
            Animation2.Tracks.Add(Float4Track3);
            Animation2.Tracks.Add(onXOpacity);
            Animation2.Tracks.Add(onCheckOpacity);
            ThumbOnState = new State();
            ThumbOnState.Animation = Animation2;

            ThumbStateGroup = new StateGroup();
            ThumbStateGroup.CurrentState = ThumbOffState;
            ThumbStateGroup.States.Add(ThumbOffState);
            ThumbStateGroup.States.Add(ThumbOnState);

            // Both groups run under one manager but hold separate states, so a drag can scrub
            // position alone while the look stays put until release.
            AnimationManager2 = new AnimationManager();
            AnimationManager2.StateGroups.Add(PositionStateGroup);
            AnimationManager2.StateGroups.Add(ThumbStateGroup);

            Children.Add(Background);
            Children.Add(ThumbPanel);
            Behaviors.Add(AnimationManager2);
        }
    }
}
