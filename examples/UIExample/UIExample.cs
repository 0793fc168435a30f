/*
 * Builds a small UI demo. A DockPanel holds a NavigationBar docked on top and a Frame that fills
 * the rest, and it sits in a Scene that the app's Update and Draw pass on to each frame. The
 * constructor wires the switch and slider ValueChanged events and the button's Click to handlers.
 * These rebuild one status line from the shared fields _clicks, _switch and _slider. Main
 * registers the UI bundle before it constructs the app, then hands control to Host.Run.
 */
using Uno;
using Uno.Scenes;
using Uno.UI;

// A NavigationBar over a Frame: the first page has a button, a switch, a slider and a text input, and a line
// that tells their state; the button goes to a second page whose BackButton comes back.
public class UIExampleApp : Application
{
	readonly Scene _scene = new Scene();
	readonly Frame _frame = new Frame();
	readonly TextBlock _state = new TextBlock();
	readonly Switch _switch = new Switch();
	readonly Slider _slider = new Slider();
	int _clicks;

	public UIExampleApp()
	{
		var bar = new NavigationBar();
		// Binding the bar to the frame lets the bar follow the frame's current page.
		bar.Frame = _frame;
		bar.Height = 45;
		DockPanel.SetDock(bar, Dock.Top);
		var root = new DockPanel();
		root.Children.Add(bar);
		root.Children.Add(_frame);
		_scene.Children.Add(root);

		var next = new Button();
		next.Text = "Next page";
		next.Click += OnNextClick;
		_switch.ValueChanged += OnStateChanged;
		_slider.ValueChanged += OnStateChanged;
		var panel = new StackPanel();
		panel.Children.Add(next);
		panel.Children.Add(_switch);
		panel.Children.Add(_slider);
		panel.Children.Add(new TextInput());
		panel.Children.Add(_state);
		var first = new Page();
		first.Title = "Controls";
		first.Content = panel;
		// Runs once before any control event so the status line already shows the starting state.
		OnStateChanged(null, null);
		_frame.Navigate(first);
		Window.KeyDown += OnKeyDown;
	}

	void OnKeyDown(object sender, Uno.Platform.KeyEventArgs args)
	{
		if (args.Key == Uno.Platform.Key.Escape)
			Window.Close();
	}

	void OnNextClick(object sender, ClickEventArgs args)
	{
		// The count goes up before the text refresh so the new number shows at once, and each
		// click builds and navigates to a fresh page.
		_clicks++;
		OnStateChanged(null, null);
		var second = new Page();
		second.Title = "Second page";
		second.HorizontalContentAlignment = HorizontalAlignment.Left;
		second.VerticalContentAlignment = VerticalAlignment.Top;
		var back = new BackButton();
		back.Width = 100;
		back.Height = 45;
		second.Content = back;
		_frame.Navigate(second);
	}

	void OnStateChanged(object sender, Uno.EventArgs args)
	{
		// The int cast truncates the slider value, so 42.9 shows as 42.
		_state.Text = "clicks " + _clicks + ", switch " + (_switch.Value ? "on" : "off") + ", slider " + (int)_slider.Value;
	}

	public override void Update()
	{
		_scene.Update();
	}

	public override void Draw()
	{
		_scene.Draw();
	}

	public static void Main()
	{
		UIBundle.Register();
		new UIExampleApp();
		Host.Run();
	}
}
