/*
 * Drives UI controls by handing text input lines to the window ("down x y", "up x y", "move x y",
 * key names and "text ..."), then checks control values, events and what DrawLog recorded. Start
 * puts the controls in a vertical stack and runs three frames so layout is done before At reads
 * positions. Frames moves one shared clock forward by 1/60 s per frame, so any timing a test
 * checks is counted in the frames it runs.
 */
using System.Globalization;
using System.Linq;
using Uno;
using Uno.Runtime.Implementation.ShaderBackends.OpenGL;
using Uno.Scenes;
using Uno.UI;
using Xunit;

public class InputTests
{
	/// <summary>
	/// Shared simulated clock, so each Host.Frame call gets a strictly later time than the one
	/// before.
	/// </summary>
	double _time;

	// The demo's bundle and theme, then an app whose scene holds the controls in a vertical stack.
	void Start(params Element[] controls)
	{
		var stack = new StackPanel();
		foreach (var c in controls)
			stack.Children.Add(c);
		UIApp.Start(stack);
		Frames(3);
	}

	void Frames(int n)
	{
		for (int i = 0; i < n; i++)
			Host.Frame(_time += 1 / 60.0);
	}

	static void Input(string line)
	{
		Application.Current.Window.HandleInput(line);
	}

	// A pointer line at a point of the element given as a fraction of its size.
	static string At(string what, Element e, float x, float y)
	{
		// Scales the fraction by ActualSize, so (0.5, 0.5) on a 100x40 element is its local point
		// (50, 20), then converts that point to window coordinates.
		var p = e.ToAbsolute(new Float2(x, y) * e.ActualSize);
		// Invariant culture keeps "." as the decimal separator, so the line reads the same under
		// any locale.
		return what + " " + p.X.ToString(CultureInfo.InvariantCulture) + " " + p.Y.ToString(CultureInfo.InvariantCulture);
	}

	void Tap(Element e)
	{
		Input(At("down", e, 0.5f, 0.5f));
		Frames(1);
		Input(At("up", e, 0.5f, 0.5f));
		Frames(1);
	}

	[Fact]
	public void TapRaisesClick_OnlyWhenPressAndReleaseMeetOnTheEnabledButton()
	{
		var button = new Button();
		var other = new Button();
		var covered = new Button();
		int clicks = 0;
		button.Click += delegate { clicks++; };
		covered.Click += delegate { clicks++; };
		Start(button, other, new ContentControl { Content = covered, IsContentHitable = false });

		Tap(button);
		Assert.Equal(1, clicks);
		Tap(other);
		// A press on one button released on another must not click either of them.
		Input(At("down", button, 0.5f, 0.5f));
		Input(At("up", other, 0.5f, 0.5f));
		// Press and release on the same button, but at 0.2 and then 0.8 of its width; the count
		// stays 1, so this raises no click either.
		Input(At("down", button, 0.2f, 0.5f));
		Input(At("up", button, 0.8f, 0.5f));
		Assert.Equal(1, clicks);

		// The ContentControl stops hits on its content, so tapping covered reaches no Click
		// handler.
		Tap(covered);
		Assert.Equal(1, clicks);

		button.IsEnabled = false;
		Tap(button);
		Assert.Equal(1, clicks);

		// BringIntoView is expected to come out as RequestBringIntoView on the parent, with the
		// button as the element.
		Element brought = null;
		((Element)button.Parent).RequestBringIntoView += (s, a) => brought = a.Element;
		button.BringIntoView();
		Assert.Same(button, brought);
	}

	[Fact]
	public void TwoTapsToggleSwitchBack_DraggingTheThumbSetsValueByWhereItEnds()
	{
		var sw = new Switch();
		Start(sw);

		Tap(sw);
		Assert.True(sw.Value);
		Tap(sw);
		Assert.False(sw.Value);

		var look = sw.Appearance;
		Frames(30);
		Input(At("down", look, 0.2f, 0.5f));
		Input(At("move", look, 0.4f, 0.5f));
		Input(At("up", look, 0.4f, 0.5f));
		// A drag that ends at 0.4 of the width leaves the switch off; the next one, ending at 0.7,
		// turns it on.
		Assert.False(sw.Value);
		Input(At("down", look, 0.2f, 0.5f));
		Input(At("move", look, 0.7f, 0.5f));
		Input(At("up", look, 0.7f, 0.5f));
		Assert.True(sw.Value);
	}

	[Fact]
	public void DragAlongSliderSetsTheValueOfItsPosition()
	{
		var slider = new Slider();
		Start(slider);

		Input(At("down", slider, 0.1f, 0.5f));
		Frames(1);
		Input(At("move", slider, 0.3f, 0.5f));
		Frames(1);
		Input(At("up", slider, 0.75f, 0.5f));
		Frames(1);
		var w = slider.ActualSize.X;
		// The expected value maps the release x onto a track inset 22 on each side: for a width of
		// 400, (300 - 22) / 356 * 100 ≈ 78.09.
		Assert.Equal((0.75f * w - 22) / (w - 44) * 100, slider.Value, 2);

		Input(At("down", slider, 0.5f, 0.5f));
		// No frames run here, so the value must follow each move line at once, and points past
		// either end clamp to 100 and 0.
		Input(At("move", slider, 1.5f, 0.5f));
		Assert.Equal(100, slider.Value);
		Input(At("move", slider, -1, 0.5f));
		Input(At("up", slider, -1, 0.5f));
		Assert.Equal(0, slider.Value);
	}

	// The caret is the one rounded rectangle drawn; its position is the first Float2 uniform.
	static float CaretX()
	{
		return DrawLog.Draws.Single(d => d.Program == 49).Uniforms.Values.OfType<Float2>().First().X;
	}

	[Fact]
	public void TypingEditsAtTheCaret_WhichIsDrawnAtItsTextPositionInView()
	{
		var input = new TextInput();
		input.Width = 200;
		Start(input);

		// Text sent before the input is tapped is ignored.
		Input("text zz");
		Assert.Equal("", input.Text);
		Tap(input);
		Input("text abc");
		// Backspace after Left turns "abc" into "ac" and leaves the caret after "a", so its x is
		// the padded left edge plus the measured width of "a".
		Input("Left");
		Input("Backspace");
		Frames(1);
		Assert.Equal("ac", input.Text);
		var left = input.ToAbsolute(new Float2(input.Padding.X, 0)).X;
		var a = input.Font.GetTextRenderer().MeasureString(input.FontSize, 1, "a").X;
		Assert.Equal(left + a, CaretX(), 2);

		// Delete removes "c" and Enter inserts nothing, so X typed at Home and Y at End give
		// "XaY".
		Input("Delete");
		Input("Home");
		Input("text X");
		Input("Enter");
		Input("End");
		Input("text Y");
		Assert.Equal("XaY", input.Text);

		// Sixty w's overflow the 200-wide input, yet the caret must stay inside its bounds, and
		// Home must bring it back to the left edge.
		Input("text " + new string('w', 60));
		Frames(1);
		Assert.InRange(CaretX(), left, input.ToAbsolute(input.ActualSize).X);
		Input("Home");
		Frames(1);
		Assert.Equal(left, CaretX(), 2);
	}

	[Fact]
	public void PressedButtonColourTweensToPressedAndBack()
	{
		var button = new Button();
		Start(button);
		var idle = new Float4(0.3215686f, 0.427451f, 0.8313726f, 1);
		var pressed = new Float4(0.4196078f, 0.7333333f, 1, 1);
		System.Func<float> green = () => DrawLog.Draws.Single(d => d.Program == 14).Uniforms.Values.OfType<Float4>().Single().Y;
		Assert.Equal(idle.Y, green(), 4);

		Input(At("down", button, 0.5f, 0.5f));
		Frames(1);
		var first = green();
		Frames(1);
		// One frame after the press, green has left idle but still rises on the next frame, so the
		// colour tweens rather than jumps; twenty more frames reach the pressed value.
		Assert.InRange(first, idle.Y + 0.01f, green() - 0.01f);
		Frames(20);
		Assert.Equal(pressed.Y, green(), 4);

		Input(At("up", button, 0.5f, 0.5f));
		Frames(1);
		Assert.InRange(green(), idle.Y + 0.01f, pressed.Y - 0.01f);
		Frames(20);
		Assert.Equal(idle.Y, green(), 4);
	}
}
