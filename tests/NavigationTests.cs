/*
 * Tests Frame history and titles, and the NavigationBar and BackButton controls built on them.
 * Frame is tested alone for history and title events. StartBarOverFrame docks a 45-high bar at the
 * top of a DockPanel over the frame. The drawing tests then run frames and read the texts DrawLog
 * recorded.
 */
using System.Linq;
using Uno;
using Uno.Runtime.Implementation.ShaderBackends.OpenGL;
using Uno.Scenes;
using Uno.UI;
using Xunit;

public class NavigationTests
{
	/// <summary>
	/// A Page whose saved state is its Count, so a page that a factory makes again gets back the
	/// count it had when it was left.
	/// </summary>
	class CounterPage : Page
	{
		public int Count;
		protected override object OnSaveState() { return Count; }
		protected override void OnRestoreState(object state) { Count = (int)state; }
	}

	double _time;

	void Frames(int n)
	{
		for (int i = 0; i < n; i++)
			Host.Frame(_time += 1 / 60.0);
	}

	// The demo's bundle and theme, then an app whose scene holds a NavigationBar over a Frame.
	Frame StartBarOverFrame()
	{
		var frame = new Frame();
		var bar = new NavigationBar();
		bar.Frame = frame;
		bar.Height = 45;
		DockPanel.SetDock(bar, Dock.Top);
		var root = new DockPanel();
		root.Children.Add(bar);
		root.Children.Add(frame);
		UIApp.Start(root);
		return frame;
	}

	static Page TitledPage(string title, Element content)
	{
		var page = new Page();
		page.Title = title;
		page.Content = content;
		return page;
	}

	[Fact]
	public void HistoryGoesBackAndForward_FactoryPagesAreRecreatedWithTheirSavedState()
	{
		var frame = new Frame();
		int navigated = 0, created = 0;
		frame.Navigated += (s, a) => navigated++;
		ElementFactory factory = () => { created++; return new CounterPage(); };
		var first = new Page();
		var last = new Page();

		// GoBack with no history must do nothing and leave Content null.
		Assert.False(frame.CanGoBack);
		frame.GoBack();
		Assert.Null(frame.Content);

		frame.Navigate(first);
		// The factory page is created with 5 as its state.
		frame.Navigate(factory, 5);
		var counter = (CounterPage)frame.Content;
		Assert.Equal(5, counter.Count);
		counter.Count = 7;
		frame.Navigate(last);
		Assert.True(frame.CanGoBack);
		Assert.False(frame.CanGoForward);

		// Going back makes the factory page again instead of reusing counter, and restores the 7
		// saved when it was left.
		frame.GoBack();
		var recreated = (CounterPage)frame.Content;
		Assert.NotSame(counter, recreated);
		Assert.Equal(7, recreated.Count);
		Assert.True(frame.CanGoForward);
		recreated.Count = 9;
		frame.GoBack();
		Assert.Same(first, frame.Content);
		Assert.False(frame.CanGoBack);

		frame.GoForward();
		Assert.Equal(9, ((CounterPage)frame.Content).Count);
		frame.GoForward();
		Assert.Same(last, frame.Content);
		Assert.False(frame.CanGoForward);
		frame.GoForward();
		Assert.Same(last, frame.Content);
		// Seven Navigated events come from three Navigate calls, two GoBack and two GoForward
		// calls that moved; the final GoForward at the end raises none. Three creations come from
		// the first Navigate, the GoBack and the first GoForward.
		Assert.Equal(new[] { 7, 3 }, new[] { navigated, created });

		frame.GoBack();
		frame.GoBack();
		// Navigating from first drops the forward entries, so GoBack returns to first, the page it
		// navigated from.
		frame.Navigate(last);
		Assert.False(frame.CanGoForward);
		frame.GoBack();
		Assert.Same(first, frame.Content);
	}

	[Fact]
	public void FrameTitleFollowsTheCurrentPageOnly()
	{
		var frame = new Frame();
		int changes = 0;
		frame.TitleChanged += (s, a) => changes++;
		var page = TitledPage("One", null);
		frame.Navigate(page);
		Assert.Equal("One", frame.CurrentTitle);
		page.Title = "Uno";
		// Setting the same title twice raises TitleChanged only once.
		page.Title = "Uno";
		Assert.Equal(new object[] { "Uno", 1 }, new object[] { frame.CurrentTitle, changes });

		// Content that is not a Page has the title "Home", and title changes on the page that was
		// left raise no further events.
		frame.Navigate(new StackPanel());
		Assert.Equal("Home", frame.CurrentTitle);
		page.Title = "Away";
		Assert.Equal(1, changes);
	}

	[Fact]
	public void NavigationBarShowsTheFramesTitle()
	{
		var frame = StartBarOverFrame();
		var page = TitledPage("First", null);
		frame.Navigate(page);
		Frames(3);
		Assert.Contains("First", DrawLog.Texts);
		Assert.Contains("Back", DrawLog.Texts);
		Assert.Contains("Forward", DrawLog.Texts);

		frame.Navigate(TitledPage("Second", null));
		Frames(1);
		Assert.Contains("Second", DrawLog.Texts);
		// DrawLog.Texts holds only the latest frame's texts, which is why "First" is gone.
		Assert.DoesNotContain("First", DrawLog.Texts);

		frame.GoBack();
		page.Title = "Renamed";
		Frames(1);
		Assert.Contains("Renamed", DrawLog.Texts);
		Assert.DoesNotContain("Second", DrawLog.Texts);
	}

	[Fact]
	public void BackButtonOnAPageGoesBackInItsFrame()
	{
		var frame = StartBarOverFrame();
		var first = TitledPage("First", null);
		var back = new BackButton();
		frame.Navigate(first);
		frame.Navigate(TitledPage("Second", back));
		Frames(3);

		var p = back.ToAbsolute(back.ActualSize / 2);
		// Coordinates are cut to integers for the input lines.
		var at = (int)p.X + " " + (int)p.Y;
		Application.Current.Window.HandleInput("down " + at);
		Application.Current.Window.HandleInput("up " + at);
		Frames(1);
		Assert.Same(first, frame.Content);
		Assert.True(frame.CanGoForward);

		var lone = new BackButton();
		var clicks = 0;
		lone.Click += (s, a) => clicks++;
		// With no frame to go back in, a lone BackButton still raises Click once for a made-up
		// tapped event.
		lone.RaiseEvent(new PointerTappedArgs(lone, new Float2(0), Uno.Platform.PointerType.Touch, 0));
		Assert.Equal(1, clicks);
	}
}
