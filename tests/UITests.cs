/*
 * Lays out and draws element trees through UIApp, then checks positions, text lines and the order
 * of recorded draws by shader program. Frames moves the clock by 0.1 s, so transition timings
 * count tenths of a second. Box gives an element's absolute x, y, width and height. With sets only
 * positive sizes but always sets the margin, and Root fills a panel. The layout figures imply a
 * 1920x1080 window.
 */
using System.Linq;
using Uno;
using Uno.Drawing;
using Uno.Graphics;
using Uno.Runtime.Implementation.ShaderBackends.OpenGL;
using Uno.Scenes;
using Uno.UI;
using Uno.UI.Effects;
using Uno.UI.Transitions;
using Xunit;

public class UITests
{
	/// <summary>
	/// A Control whose visual tree is set directly; Refresh lets the test call
	/// InvalidateVisualRecursively.
	/// </summary>
	class Holder : Control
	{
		public Holder(Element visualTree)
		{
			VisualTree = visualTree;
		}

		public void Refresh()
		{
			InvalidateVisualRecursively();
		}

		protected override void OnDraw(Float2 origin)
		{
			VisualTree.Draw(origin);
		}
	}

	double _time;

	void Start(Element root)
	{
		UIApp.Start(root);
		Frames(1);
	}

	void Frames(int n)
	{
		for (int i = 0; i < n; i++)
			Host.Frame(_time += 0.1);
	}

	static float[] Box(Element e)
	{
		var p = e.GetActualPosition(new Float2(0));
		return new[] { p.X, p.Y, e.ActualSize.X, e.ActualSize.Y };
	}

	static T With<T>(T e, float width = 0, float height = 0, Float4 margin = default(Float4)) where T : Element
	{
		if (width > 0) e.Width = width;
		if (height > 0) e.Height = height;
		e.Margin = margin;
		return e;
	}

	static Panel Root(Panel p, params Element[] children)
	{
		foreach (var c in children)
			p.Children.Add(c);
		return p;
	}

	[Fact]
	public void DemoShowsItsTextWhilePlasmaIsCurrent_AlsoFromTheCache()
	{
		Program.Main();
		int plasmaFrames = 0, cachedFrames = 0;
		for (int i = 1; i <= 236; i++)
		{
			Host.Frame(i / 10.0);
			// Of 236 frames 0.1 s apart, exactly five must draw program 71, each showing only
			// "Mongotronics"; at least one of them must do so without a program 55 draw, which per
			// the test name means the text came from a cache.
			if (!DrawLog.Draws.Any(d => d.Program == 71))
				continue;
			plasmaFrames++;
			if (!DrawLog.Draws.Any(d => d.Program == 55))
				cachedFrames++;
			Assert.Equal(new[] { "Mongotronics" }, DrawLog.Texts);
		}
		Assert.Equal(5, plasmaFrames);
		Assert.True(cachedFrames > 0);
	}

	[Fact]
	public void StackPanelAndPanelPlaceChildrenByMarginPaddingAlignmentAndMinSize_CollapsedTakesNoRoom()
	{
		var a = With(new Panel(), height: 50, margin: new Float4(5));
		var b = With(new Panel(), 100, 30);
		b.HorizontalAlignment = HorizontalAlignment.Right;
		var c = With(new Panel(), height: 1000);
		c.Visibility = Visibility.Collapsed;
		var d = new Panel { MinWidth = 60, MinHeight = 40, HorizontalAlignment = HorizontalAlignment.Center };
		var stack = Root(With(new StackPanel(), 400, 300), a, b, c, d);
		stack.Padding = new Float4(10, 20, 10, 20);
		stack.HorizontalAlignment = HorizontalAlignment.Left;
		stack.VerticalAlignment = VerticalAlignment.Top;
		// Padding 10/20 and a margin of 5 put a at (15, 25), 370 wide; b sits right-aligned at 400
		// - 10 - 100 = 290 below a, at y 25 + 50 + 5 = 80; collapsed c adds nothing; d is centred
		// in the 380 inner width at 10 + (380 - 60) / 2 = 170, y 110.
		Start(stack);
		Assert.Equal(new float[] { 400, 300 }, new[] { stack.ActualSize.X, stack.ActualSize.Y });
		Assert.Equal(new float[] { 15, 25, 370, 50 }, Box(a));
		Assert.Equal(new float[] { 290, 80, 100, 30 }, Box(b));
		Assert.Equal(new float[] { 170, 110, 60, 40 }, Box(d));

		var e = With(new Panel(), 50, 40, new Float4(0, 0, 5, 5));
		e.HorizontalAlignment = HorizontalAlignment.Right;
		e.VerticalAlignment = VerticalAlignment.Bottom;
		var f = With(new Panel(), margin: new Float4(20));
		var panel = Root(With(new Panel(), 300, 200), e, f);
		panel.Padding = new Float4(10);
		panel.HorizontalAlignment = HorizontalAlignment.Left;
		panel.VerticalAlignment = VerticalAlignment.Top;
		// e sits bottom-right: 300 - 10 - 5 - 50 = 235 and 200 - 10 - 5 - 40 = 145; f stretches
		// inside padding 10 plus margin 20, so it is 300 - 60 = 240 by 140.
		Start(panel);
		Assert.Equal(new float[] { 235, 145, 50, 40 }, Box(e));
		Assert.Equal(new float[] { 30, 30, 240, 140 }, Box(f));
	}

	[Fact]
	public void GridSizesAbsoluteProportionAndAutoColumns_LaysOutAgainWhenAColumnChanges()
	{
		var grid = new Grid();
		var metrics = new[] { Metric.Absolute, Metric.Proportion, Metric.Auto, Metric.Proportion };
		var widths = new[] { 100f, 1, 0, 3 };
		var cells = new Panel[4];
		for (int i = 0; i < 4; i++)
		{
			grid.Columns.Add(new Column { WidthMetric = metrics[i], Width = widths[i] });
			grid.Children.Add(cells[i] = new Panel());
			Grid.SetColumn(cells[i], i);
		}
		cells[2].MinWidth = 60;
		cells[2].Margin = new Float4(5, 0, 5, 0);
		// The auto column takes 60 plus 10 of margin, and 100 is absolute; the 1750 left is split
		// 1:3 into 437.5 and 1312.5, so cell 2 starts at 100 + 437.5 + 5.
		Start(grid);
		Assert.Equal(new float[] { 0, 0, 100, 1080 }, Box(cells[0]));
		Assert.Equal(new float[] { 100, 0, 437.5f, 1080 }, Box(cells[1]));
		Assert.Equal(new float[] { 542.5f, 0, 60, 1080 }, Box(cells[2]));
		Assert.Equal(new float[] { 607.5f, 0, 1312.5f, 1080 }, Box(cells[3]));

		grid.Columns[0].Width = 200;
		Frames(1);
		// Widening the absolute column to 200 leaves 1650, so the proportion-1 column becomes
		// 412.5 wide on the next frame.
		Assert.Equal(new float[] { 200, 0, 412.5f, 1080 }, Box(cells[1]));
	}

	[Fact]
	public void DockPanelDocksChildrenToItsEdges_LastChildFills()
	{
		var top = With(new Panel(), height: 100);
		var left = With(new Panel(), 200);
		var right = With(new Panel(), 300, margin: new Float4(0, 0, 10, 0));
		var bottom = With(new Panel(), height: 50);
		var fill = new Panel();
		DockPanel.SetDock(top, Dock.Top);
		DockPanel.SetDock(right, Dock.Right);
		DockPanel.SetDock(bottom, Dock.Bottom);
		var dock = Root(new DockPanel(), top, left, right, bottom, fill);
		dock.Padding = new Float4(10);
		// Inside padding 10, top takes 100 of height. left, given no dock, is placed at the left
		// edge and spans the 960 below top; right takes 300 plus its 10 margin. bottom and fill
		// fill the 1390 between left and right, and fill ends where bottom starts at 1020.
		Start(dock);
		Assert.Equal(new float[] { 10, 10, 1900, 100 }, Box(top));
		Assert.Equal(new float[] { 10, 110, 200, 960 }, Box(left));
		Assert.Equal(new float[] { 1600, 110, 300, 960 }, Box(right));
		Assert.Equal(new float[] { 210, 1020, 1390, 50 }, Box(bottom));
		Assert.Equal(new float[] { 210, 110, 1390, 910 }, Box(fill));
	}

	[Fact]
	public void TextBlockMeasuresWrapsAndAlignsItsLines_DrawsThemThroughTheTextRenderer()
	{
		var text = With(new TextBlock { FontSize = 20, Text = "aaaa bbbb cccc", TextAlignment = TextAlignment.Right }, 100, margin: new Float4(30, 40, 0, 0));
		text.HorizontalAlignment = HorizontalAlignment.Left;
		text.VerticalAlignment = VerticalAlignment.Top;
		Start(Root(new Panel(), text));
		Assert.Equal(new float[] { 30, 40, 100, 41 }, Box(text));
		Assert.Equal(new[] { "aaaa bbbb", "cccc" }, DrawLog.TextLines.Select(l => l.Text));
		// Right alignment puts each line at 100 minus its width, so offsets 10 and 60 mean line
		// widths of 90 and 40.
		Assert.Equal(new[] { new Float2(10, 0), new Float2(60, 20) }, DrawLog.TextLines.Select(l => l.Position));
		var draw = DrawLog.Draws.Single(d => d.Program == 55);
		Assert.Equal(new object[] { 30f, 40f, new Float3(0, 0, 0) }, new[] { draw.Uniforms["c"], draw.Uniforms["f"], draw.Uniforms["h"] });
	}

	[Fact]
	public void ControlRepaintsItsVisualTreeWhenInvalidatedRecursively()
	{
		var holder = new Holder(new TextBlock { Text = "held", Opacity = 0.5f });
		Start(holder);
		var text = (Texture2D)DrawLog.Draws.Single(d => d.Program == 55).Samplers["j"];
		Frames(3);
		// After the first frame only program 56 draws; Refresh brings the 55 draw back, and it
		// uses the same texture object.
		Assert.Equal(new[] { 56 }, DrawLog.Draws.Select(d => d.Program));
		holder.Refresh();
		Frames(1);
		Assert.Equal(new[] { 55, 56 }, DrawLog.Draws.Select(d => d.Program));
		Assert.Same(text, DrawLog.Draws[0].Samplers["j"]);
		// The byte size equals the pixel count, so the texture holds one byte per pixel.
		Assert.Equal(text.Size.X * text.Size.Y, text.Data.SizeInBytes);
	}

	[Fact]
	public void RectangleFillsAndStrokes_OpacityDrawsThroughCacheAndCompositor_DropShadowBlurs()
	{
		var plain = With(new Rectangle(), 100, 50, new Float4(10, 20, 0, 0));
		plain.Fills.Add(new SolidColor(new Float4(1, 0, 0, 1)));
		plain.Strokes.Add(new Stroke { Brush = new SolidColor(new Float4(0, 0, 1, 1)), Width = 2 });
		var faded = With(new Rectangle { Opacity = 0.5f }, 100, 50);
		faded.Fills.Add(new SolidColor(new Float4(0, 1, 0, 1)));
		var shadowed = With(new Rectangle(), 100, 50);
		shadowed.Fills.Add(new SolidColor(new Float4(0, 1, 0, 1)));
		shadowed.Effects.Add(new DropShadow());
		foreach (var r in new[] { plain, faded, shadowed })
		{
			r.HorizontalAlignment = HorizontalAlignment.Left;
			r.VerticalAlignment = VerticalAlignment.Top;
		}
		Start(Root(new Panel(), plain, faded, shadowed));

		var programs = DrawLog.Draws.Select(d => d.Program).ToArray();
		Assert.Equal(new[] { 14, 18, 14, 56, 14, 56, 38, 38, 38, 38, 38, 38, 38, 38, 37, 56 }, programs);
		var backbuffer = Application.Current.GraphicsContext.Backbuffer;
		var draws = DrawLog.Draws;
		// draws[0] carries the red fill colour and draws[1] the blue stroke colour, both to the
		// backbuffer; faded draws into a framebuffer that draws[3] samples onto the backbuffer at
		// 0.5; shadowed ends with eight program 38 passes, whose last target draws[14] samples.
		Assert.Equal(new object[] { backbuffer, new Float2(10, 20), new Float4(1, 0, 0, 1) }, new[] { draws[0].Target, draws[0].Uniforms["b"], draws[0].Uniforms["d"] });
		Assert.Equal(new Float4(0, 0, 1, 1), draws[1].Uniforms["d"]);

		Assert.NotSame(backbuffer, draws[2].Target);
		Assert.Same(backbuffer, draws[3].Target);
		Assert.Same(((Framebuffer)draws[2].Target).ColorBuffer, draws[3].Samplers["l"]);
		Assert.Equal(0.5f, draws[3].Uniforms["j"]);

		Assert.Same(backbuffer, draws[14].Target);
		Assert.Same(((Framebuffer)draws[13].Target).ColorBuffer, draws[14].Samplers["l"]);
		Assert.Same(backbuffer, draws[15].Target);
	}

	[Fact]
	public void ThemeGivesButtonItsAppearanceAndMargin_FontlessTextBlockLato()
	{
		var button = new Button();
		var text = new TextBlock { Text = "x" };
		var bold = new TextBlock { Text = "y", Font = Lorsara.UIThemes.MobileBlue.DefaultStyle.LatoBold };
		Start(Root(new StackPanel(), button, text, bold));
		Assert.IsType<Lorsara.UIThemes.MobileBlue.DefaultButtonAppearance>(button.Appearance);
		// The theme sets this margin of 5.
		Assert.Equal(new Float4(5), button.Margin);
		Assert.Equal("lato-regular15770f89.ttf", text.Font.GetTextRenderer().FontFace.Name);
		Assert.Equal("lato-bold37d3669a.ttf", bold.Font.GetTextRenderer().FontFace.Name);

		int changes = 0;
		button.TextChanged += (s, a) => changes++;
		button.Text = "ok";
		Assert.Equal(1, changes);
		var look = button.Appearance;
		// ResetAppearance detaches the old appearance and creates a new one.
		button.ResetAppearance();
		Assert.Null(look.Parent);
		Assert.NotSame(look, button.Appearance);
	}

	[Fact]
	public void EnterTransitionFadesElementInWhenItFirstShows()
	{
		var rect = With(new Rectangle(), 100, 50);
		rect.Fills.Add(new SolidColor(new Float4(1)));
		rect.EnterTransition = new BasicEnterLeaveTransition();
		Start(Root(new Panel(), rect));
		// The first composite is at opacity 0. Opacity reaches 0.5 after 0.2 s and 1 after 0.5 s,
		// leaves no transforms, and then stays at 1.
		Assert.Equal(0f, DrawLog.Draws.Single(d => d.Program == 56).Uniforms["j"]);
		Frames(2);
		Assert.Equal(0.5f, rect.Opacity, 3);
		Frames(3);
		Assert.Equal(1f, rect.Opacity);
		Assert.Empty(rect.Transforms);
		Frames(3);
		Assert.Equal(1f, rect.Opacity);
	}
}
