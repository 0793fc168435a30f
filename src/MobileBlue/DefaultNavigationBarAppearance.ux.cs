/*
 * Builds, in code, a navigation bar appearance 45 units high. It is a grid with a left back
 * control, a centred title and a right forward control. Each side control sits in a content
 * control whose opacity is driven by a state group of three single-keyframe animations, starting
 * in an idle state. When the panel is added under a NavigationBar, it subscribes to that bar's
 * TitleChanged event and copies the frame's current title into the text block. Removal, or any
 * non-bar parent, unsubscribes it. InitializeUX runs in the constructor, so every field exists
 * before OnAdded can run.
 */
namespace Lorsara.UIThemes.MobileBlue
{
    [Uno.Compiler.UxGenerated]
    public class DefaultNavigationBarAppearance : global::Uno.UI.Panel
    {
        /// <summary>
        /// Every field below is created once in InitializeUX and then wired there; they are
        /// internal so other code in the assembly can reach the parts.
        /// </summary>
        internal global::Uno.UI.Grid Grid1;
        internal global::Uno.UI.Panel Title;
        internal global::Uno.UI.TextBlock TitleTextBlock;
        internal global::Uno.UI.Column Column1;
        internal global::Uno.UI.Column Column2;
        internal global::Uno.UI.Column Column3;
        internal global::Uno.UI.Rectangle Background;
        internal global::Uno.Drawing.SolidColor SolidColor1;
        internal global::Uno.UI.ContentControl RightContentControl;
        internal global::Uno.UI.AnimationManager AnimationManager2;
        internal global::Uno.Animations.StateGroup CanGoForwardStateGroup;
        internal global::Uno.Animations.State ForwardIdle;
        internal global::Uno.Animations.Animation Animation3;
        internal global::Uno.Animations.State CanGoForward;
        internal global::Uno.Animations.Animation Animation4;
        internal global::Uno.Animations.State CanGoForwardVisible;
        internal global::Uno.Animations.Animation Animation6;
        internal global::Uno.UI.DockPanel GoForwardState;
        internal global::Uno.UI.Path Path11;
        internal global::Uno.Drawing.Stroke Stroke1;
        internal global::Uno.Drawing.SolidColor SolidColor2;
        internal global::Uno.UI.Transform2D Transform2D1;
        internal global::Uno.UI.Button GoForwardButton;
        internal global::Uno.UI.Rectangle ForwardButtonAppearance;
        internal global::Uno.UI.ContentControl LeftContentControl;
        internal global::Uno.UI.AnimationManager AnimationManager1;
        internal global::Uno.Animations.StateGroup CanGoBackStateGroup;
        internal global::Uno.Animations.State BackIdle;
        internal global::Uno.Animations.Animation Animation1;
        internal global::Uno.Animations.FloatTrack FloatTrack;
        internal global::Uno.Animations.FloatKeyframe FloatKeyframe;
        internal global::Uno.Animations.State CanGoBack;
        internal global::Uno.Animations.Animation Animation2;
        internal global::Uno.Animations.FloatTrack FloatTrack1;
        internal global::Uno.Animations.FloatKeyframe FloatKeyframe1;
        internal global::Uno.Animations.State CanGoBackVisible;
        internal global::Uno.Animations.Animation Animation5;
        internal global::Uno.UI.StackPanel GoBackState;
        internal global::Uno.UI.Path Path1;
        internal global::Uno.UI.Button GoBackButton;
        internal global::Uno.UI.Rectangle CancleButtonAppearance;

        /// <summary>
        /// Backing field for the bar this panel listens to. The setter keeps at most one
        /// TitleChanged subscription at a time.
        /// </summary>
        global::Uno.UI.NavigationBar _navigationBar;
        global::Uno.UI.NavigationBar NavigationBar
        {
            get { return _navigationBar; }
            set
            {
                // Assigning the same bar again returns early, so the handler is never attached
                // twice.
                if (_navigationBar == value) return;
                // Detaches from the previous bar first, so events from a bar this panel no longer
                // belongs to stop changing its title.
                if (_navigationBar != null)
                    _navigationBar.TitleChanged -= OnTitleChanged;
                _navigationBar = value;
                // Null only clears the reference, and the old title text stays shown.
                if (_navigationBar == null) return;
                _navigationBar.TitleChanged += OnTitleChanged;
                // Refreshes right away, so the text matches the frame's current title without
                // waiting for the next TitleChanged event.
                UpdateTitle();
            }
        }

        /// <summary>
        /// These setters are the targets added to the animation tracks. Each tracked value is
        /// written straight into the control's Opacity.
        /// </summary>
        void set_RightContentControl_Opacity(float v)
        {
            RightContentControl.Opacity = v;
        }

        void set_LeftContentControl_Opacity(float v)
        {
            LeftContentControl.Opacity = v;
        }

        void InitializeUX()
        {
            // Every object is created before any wiring, because later steps cross-reference them.
            // For example, Background is used as Appearance before its own setup, and Stroke1 is
            // shared by both paths.
            Grid1 = new global::Uno.UI.Grid();
            Title = new global::Uno.UI.Panel();
            TitleTextBlock = new global::Uno.UI.TextBlock();
            Column1 = new global::Uno.UI.Column();
            Column2 = new global::Uno.UI.Column();
            Column3 = new global::Uno.UI.Column();
            Background = new global::Uno.UI.Rectangle();
            SolidColor1 = new global::Uno.Drawing.SolidColor();
            RightContentControl = new global::Uno.UI.ContentControl();
            AnimationManager2 = new global::Uno.UI.AnimationManager();
            CanGoForwardStateGroup = new global::Uno.Animations.StateGroup();
            ForwardIdle = new global::Uno.Animations.State();
            Animation3 = new global::Uno.Animations.Animation();
            // Locals hold the forward and back-visible tracks and keyframes, because only their
            // owning animations refer to them afterwards.
            var forwardIdleTrack = new global::Uno.Animations.FloatTrack();
            var forwardIdleKeyframe = new global::Uno.Animations.FloatKeyframe();
            CanGoForward = new global::Uno.Animations.State();
            Animation4 = new global::Uno.Animations.Animation();
            var canGoForwardTrack = new global::Uno.Animations.FloatTrack();
            var canGoForwardKeyframe = new global::Uno.Animations.FloatKeyframe();
            CanGoForwardVisible = new global::Uno.Animations.State();
            Animation6 = new global::Uno.Animations.Animation();
            var canGoForwardVisibleTrack = new global::Uno.Animations.FloatTrack();
            var canGoForwardVisibleKeyframe = new global::Uno.Animations.FloatKeyframe();
            GoForwardState = new global::Uno.UI.DockPanel();
            Path11 = new global::Uno.UI.Path();
            Stroke1 = new global::Uno.Drawing.Stroke();
            SolidColor2 = new global::Uno.Drawing.SolidColor();
            Transform2D1 = new global::Uno.UI.Transform2D();
            GoForwardButton = new global::Uno.UI.Button();
            ForwardButtonAppearance = new global::Uno.UI.Rectangle();
            LeftContentControl = new global::Uno.UI.ContentControl();
            AnimationManager1 = new global::Uno.UI.AnimationManager();
            CanGoBackStateGroup = new global::Uno.Animations.StateGroup();
            BackIdle = new global::Uno.Animations.State();
            Animation1 = new global::Uno.Animations.Animation();
            FloatTrack = new global::Uno.Animations.FloatTrack();
            FloatKeyframe = new global::Uno.Animations.FloatKeyframe();
            CanGoBack = new global::Uno.Animations.State();
            Animation2 = new global::Uno.Animations.Animation();
            FloatTrack1 = new global::Uno.Animations.FloatTrack();
            FloatKeyframe1 = new global::Uno.Animations.FloatKeyframe();
            CanGoBackVisible = new global::Uno.Animations.State();
            Animation5 = new global::Uno.Animations.Animation();
            var canGoBackVisibleTrack = new global::Uno.Animations.FloatTrack();
            var canGoBackVisibleKeyframe = new global::Uno.Animations.FloatKeyframe();
            GoBackState = new global::Uno.UI.StackPanel();
            Path1 = new global::Uno.UI.Path();
            GoBackButton = new global::Uno.UI.Button();
            CancleButtonAppearance = new global::Uno.UI.Rectangle();

            // Matches Background.Height below, so the appearance rectangle fills the panel's
            // height.
            Height = 45f;
            // The Background rectangle, which gets its fill further down, is the panel's
            // appearance.
            Appearance = Background;
            Children.Add(Grid1);

            Grid1.HorizontalAlignment = global::Uno.UI.HorizontalAlignment.Center;
            Grid1.VerticalAlignment = global::Uno.UI.VerticalAlignment.Stretch;
            // Title goes into column 1 and RightContentControl into column 2. LeftContentControl
            // gets no SetColumn call, so it stays in the grid's default column.
            Grid1.Children.Add(Title);
            Grid1.Children.Add(RightContentControl);
            Grid1.Children.Add(LeftContentControl);
            Grid1.Columns.Add(Column1);
            Grid1.Columns.Add(Column2);
            Grid1.Columns.Add(Column3);

            Title.HorizontalAlignment = global::Uno.UI.HorizontalAlignment.Center;
            Title.VerticalAlignment = global::Uno.UI.VerticalAlignment.Center;
            global::Uno.UI.Grid.SetColumn(Title, 1);
            Title.Children.Add(TitleTextBlock);

            TitleTextBlock.FontSize = 22f;
            // Placeholder text, shown until UpdateTitle finds a frame and replaces it.
            TitleTextBlock.Text = "Title";

            Background.Height = 45f;
            Background.Fills.Add(SolidColor1);
            SolidColor1.Color = new global::Uno.Float4(0.9411765f, 0.9372549f, 0.9372549f, 1f);

            RightContentControl.HorizontalAlignment = global::Uno.UI.HorizontalAlignment.Stretch;
            // Opacity starts at 1 here, while the idle state's track drives it to 0 once the
            // animation manager applies that state.
            RightContentControl.Opacity = 1f;
            global::Uno.UI.Grid.SetColumn(RightContentControl, 2);
            RightContentControl.Content = GoForwardState;
            RightContentControl.Behaviors.Add(AnimationManager2);
            AnimationManager2.StateGroups.Add(CanGoForwardStateGroup);

            // Easing used when the group switches between states, not within a single state's
            // track.
            CanGoForwardStateGroup.AutoTransitionEasing = global::Uno.Animations.Easing.QuinticInOut;
            // The forward control starts in ForwardIdle, which is also the first state added to
            // the group.
            CanGoForwardStateGroup.CurrentState = ForwardIdle;
            CanGoForwardStateGroup.States.Add(ForwardIdle);
            CanGoForwardStateGroup.States.Add(CanGoForward);
            CanGoForwardStateGroup.States.Add(CanGoForwardVisible);

            // Each forward state holds one 10-length, non-looping animation with a single split
            // keyframe at time 0. ForwardIdle's keyframe has Value 0 with LeftValue 1, while both
            // CanGoForward states use Value 1 with LeftValue 0.
            ForwardIdle.Animation = Animation3;
            Animation3.Length = 10d;
            Animation3.Loop = false;
            Animation3.Tracks.Add(forwardIdleTrack);
            // The track writes through set_RightContentControl_Opacity, so this state controls the
            // right-hand content control.
            forwardIdleTrack.Target += set_RightContentControl_Opacity;
            forwardIdleTrack.Keyframes.Add(forwardIdleKeyframe);
            forwardIdleKeyframe.LeftValue = 1f;
            forwardIdleKeyframe.Value = 0f;
            forwardIdleKeyframe.IsSplit = true;
            forwardIdleKeyframe.Easing = global::Uno.Animations.Easing.Linear;
            forwardIdleKeyframe.Time = 0d;

            CanGoForward.Animation = Animation4;
            Animation4.Length = 10d;
            Animation4.Loop = false;
            Animation4.Tracks.Add(canGoForwardTrack);
            // CanGoForward and CanGoForwardVisible carry identical tracks, so both show the
            // forward control at full opacity.
            canGoForwardTrack.Target += set_RightContentControl_Opacity;
            canGoForwardTrack.Keyframes.Add(canGoForwardKeyframe);
            canGoForwardKeyframe.LeftValue = 0f;
            canGoForwardKeyframe.Value = 1f;
            canGoForwardKeyframe.IsSplit = true;
            canGoForwardKeyframe.Easing = global::Uno.Animations.Easing.Linear;
            canGoForwardKeyframe.Time = 0d;

            CanGoForwardVisible.Animation = Animation6;
            Animation6.Length = 10d;
            Animation6.Loop = false;
            Animation6.Tracks.Add(canGoForwardVisibleTrack);
            canGoForwardVisibleTrack.Target += set_RightContentControl_Opacity;
            canGoForwardVisibleTrack.Keyframes.Add(canGoForwardVisibleKeyframe);
            canGoForwardVisibleKeyframe.LeftValue = 0f;
            canGoForwardVisibleKeyframe.Value = 1f;
            canGoForwardVisibleKeyframe.IsSplit = true;
            canGoForwardVisibleKeyframe.Easing = global::Uno.Animations.Easing.Linear;
            canGoForwardVisibleKeyframe.Time = 0d;

            // In the dock panel, both children dock right: the arrow path first, then the button.
            GoForwardState.Children.Add(Path11);
            GoForwardState.Children.Add(GoForwardButton);

            // The path draws two lines that meet at (0,10) and spread to the right, forming a
            // left-pointing chevron. The 180-degree Transform2D1 turns it to point right.
            Path11.Data = "  M 0 10 L 10 20 M 0 10 L 10 0";
            Path11.FillRule = global::Uno.UI.FillRule.NonZero;
            Path11.Width = 10f;
            Path11.Height = 20f;
            Path11.HorizontalAlignment = global::Uno.UI.HorizontalAlignment.Right;
            Path11.Margin = new global::Uno.Float4(0f, 0f, 10f, 0f);
            Path11.Opacity = 0.9990558f;
            // Right-docked, with a right margin of 10, so the arrow keeps a gap from the bar's
            // right edge.
            global::Uno.UI.DockPanel.SetDock(Path11, global::Uno.UI.Dock.Right);
            // Stroke1 is also added to Path1 below, so changing its width or brush changes both
            // arrows.
            Path11.Strokes.Add(Stroke1);
            Path11.Transforms.Add(Transform2D1);

            Stroke1.Width = 1f;
            Stroke1.Brush = SolidColor2;
            // Blue used for the arrow strokes; the same color value is used for both button text
            // colors.
            SolidColor2.Color = new global::Uno.Float4(0.2588235f, 0.427451f, 0.8470588f, 1f);
            Transform2D1.Rotation = 180f;

            GoForwardButton.Text = "Forward";
            GoForwardButton.FontSize = 22f;
            GoForwardButton.TextColor = new global::Uno.Float4(0.2588235f, 0.427451f, 0.8470588f, 1f);
            GoForwardButton.HorizontalAlignment = global::Uno.UI.HorizontalAlignment.Right;
            GoForwardButton.VerticalAlignment = global::Uno.UI.VerticalAlignment.Center;
            global::Uno.UI.DockPanel.SetDock(GoForwardButton, global::Uno.UI.Dock.Right);
            // The button appearance is a bare Rectangle with no fill set here.
            GoForwardButton.Appearance = ForwardButtonAppearance;

            // LeftContentControl mirrors the right side: it starts at opacity 1, holds
            // GoBackState, and has its own animation manager.
            LeftContentControl.HorizontalAlignment = global::Uno.UI.HorizontalAlignment.Stretch;
            LeftContentControl.Opacity = 1f;
            LeftContentControl.Content = GoBackState;
            LeftContentControl.Behaviors.Add(AnimationManager1);
            AnimationManager1.StateGroups.Add(CanGoBackStateGroup);

            CanGoBackStateGroup.AutoTransitionEasing = global::Uno.Animations.Easing.QuinticInOut;
            // The back control starts in BackIdle.
            CanGoBackStateGroup.CurrentState = BackIdle;
            CanGoBackStateGroup.States.Add(BackIdle);
            CanGoBackStateGroup.States.Add(CanGoBack);
            CanGoBackStateGroup.States.Add(CanGoBackVisible);

            BackIdle.Animation = Animation1;
            Animation1.Length = 10d;
            Animation1.Loop = false;
            Animation1.Tracks.Add(FloatTrack);
            FloatTrack.Target += set_LeftContentControl_Opacity;
            FloatTrack.Keyframes.Add(FloatKeyframe);
            // BackIdle's keyframe has LeftValue and Value both 0 and is not split, so the idle
            // state holds the back control at opacity 0.
            FloatKeyframe.LeftValue = 0f;
            FloatKeyframe.Value = 0f;
            FloatKeyframe.Easing = global::Uno.Animations.Easing.Linear;
            FloatKeyframe.Time = 0d;

            CanGoBack.Animation = Animation2;
            Animation2.Length = 10d;
            Animation2.Loop = false;
            Animation2.Tracks.Add(FloatTrack1);
            FloatTrack1.Target += set_LeftContentControl_Opacity;
            FloatTrack1.Keyframes.Add(FloatKeyframe1);
            // CanGoBack's split keyframe uses values just under 1, while CanGoBackVisible below
            // uses exactly 1, so both states leave the back control visible.
            FloatKeyframe1.LeftValue = 0.9990558f;
            FloatKeyframe1.Value = 0.9990165f;
            FloatKeyframe1.IsSplit = true;
            FloatKeyframe1.Easing = global::Uno.Animations.Easing.Linear;
            FloatKeyframe1.Time = 0d;

            CanGoBackVisible.Animation = Animation5;
            Animation5.Length = 10d;
            Animation5.Loop = false;
            Animation5.Tracks.Add(canGoBackVisibleTrack);
            // The target is set_LeftContentControl_Opacity, so the three back states drive only
            // the left control.
            canGoBackVisibleTrack.Target += set_LeftContentControl_Opacity;
            canGoBackVisibleTrack.Keyframes.Add(canGoBackVisibleKeyframe);
            canGoBackVisibleKeyframe.LeftValue = 0f;
            canGoBackVisibleKeyframe.Value = 1f;
            canGoBackVisibleKeyframe.IsSplit = true;
            canGoBackVisibleKeyframe.Easing = global::Uno.Animations.Easing.Linear;
            canGoBackVisibleKeyframe.Time = 0d;

            // A horizontal stack puts the arrow before the button, left-aligned and vertically
            // centred.
            GoBackState.Orientation = global::Uno.UI.Orientation.Horizontal;
            GoBackState.HorizontalAlignment = global::Uno.UI.HorizontalAlignment.Left;
            GoBackState.VerticalAlignment = global::Uno.UI.VerticalAlignment.Center;
            GoBackState.Children.Add(Path1);
            GoBackState.Children.Add(GoBackButton);

            // Relative path: it starts at (0,10), draws to (10,20), moves to (10,0) and draws back
            // to (0,10). That forms a left-pointing chevron, so no rotation is added.
            Path1.Data = "m 0 10 l 10 10 m 0 -20 l -10 10";
            Path1.FillRule = global::Uno.UI.FillRule.NonZero;
            Path1.Width = 10f;
            Path1.Height = 20f;
            // A left margin of 10 mirrors Path11's right margin of 10.
            Path1.Margin = new global::Uno.Float4(10f, 0f, 0f, 0f);
            Path1.Opacity = 0.9990558f;
            Path1.Strokes.Add(Stroke1);

            GoBackButton.Text = "Back";
            GoBackButton.FontSize = 22f;
            GoBackButton.TextColor = new global::Uno.Float4(0.2588235f, 0.427451f, 0.8470588f, 1f);
            GoBackButton.HorizontalAlignment = global::Uno.UI.HorizontalAlignment.Center;
            GoBackButton.VerticalAlignment = global::Uno.UI.VerticalAlignment.Center;
            // As on the forward side, the appearance is a bare Rectangle created in InitializeUX.
            GoBackButton.Appearance = CancleButtonAppearance;
        }

        /// <summary>
        /// Raised only by the bar currently held in _navigationBar, because the setter detaches any
        /// earlier one.
        /// </summary>
        void OnTitleChanged(object sender, global::Uno.EventArgs args)
        {
            UpdateTitle();
        }

        /// <summary>
        /// Called only while NavigationBar is non-null: from the setter after its null check, and
        /// from the event handler while subscribed. With no Frame, it leaves the current text
        /// unchanged.
        /// </summary>
        void UpdateTitle()
        {
            if (NavigationBar.Frame == null) return;
            TitleTextBlock.Text = NavigationBar.Frame.CurrentTitle;
        }

        /// <summary>
        /// The base call runs first. Then an "as" cast makes any parent that is not a NavigationBar
        /// set the property to null, which also drops an earlier subscription.
        /// </summary>
        protected override void OnAdded(global::Uno.Scenes.INode parent)
        {
            base.OnAdded(parent);
            NavigationBar = parent as global::Uno.UI.NavigationBar;
        }

        /// <summary>
        /// Clearing the property detaches the TitleChanged handler, so a removed panel stops
        /// receiving title updates.
        /// </summary>
        protected override void OnRemoved(global::Uno.Scenes.INode parent)
        {
            base.OnRemoved(parent);
            NavigationBar = null;
        }

        /// <summary>
        /// The UI tree must be built here before any parent attach, because OnAdded and UpdateTitle
        /// use TitleTextBlock.
        /// </summary>
        public DefaultNavigationBarAppearance()
        {
            InitializeUX();
        }
    }
}
