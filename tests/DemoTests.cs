using System.Linq;
using Experimental.Audio;
using Uno.Runtime.Implementation.ShaderBackends.OpenGL;
using Xunit;

public class DemoTests
{
	// Runs the demo's frames on a 0.1 s clock from `from` (exclusive) up to `to` seconds.
	static void Step(int from, int to)
	{
		for (int i = from + 1; i <= to; i++)
			Uno.Host.Frame(i / 10.0);
	}

	static int Count(int program)
	{
		return DrawLog.Draws.Count(d => d.Program == program);
	}

	[Fact]
	public void TimelineSwitchesModelPlasmaAndCubes_LightFollowsItsKeyframes()
	{
		Program.Main();
		Step(0, 110);
		Assert.Equal(new[] { 1, 0, 0 }, new[] { Count(32), Count(62), Count(71) });

		Step(110, 178);
		Assert.Equal(new[] { 0, 1 }, new[] { Count(32), Count(71) });

		Step(178, 200);
		Assert.Equal(new[] { 2, 1, 0 }, new[] { Count(32), Count(62), Count(71) });
		Assert.Equal(1f, DrawLog.Draws.Single(d => d.Program == 62).Uniforms["f"]);
	}

	[Fact]
	public void MusicPlaysFromTheAnimationTime()
	{
		Program.Main();
		var channel = PlayerImpl.Channels.Last();
		Assert.True(ChannelImpl.IsPlaying(channel));
		Step(0, 50);
		Assert.Equal(5.0, channel.Position, 9);
		Assert.True(ChannelImpl.IsPlaying(channel));
	}

	[Fact]
	public void EscapeClosesTheWindow()
	{
		Program.Main();
		Step(0, 10);
		var window = Uno.Application.Current.Window;
		window.HandleInput("Enter");
		Assert.False(window.IsClosed);
		window.HandleInput("Escape");
		Assert.True(window.IsClosed);
	}

	[Fact]
	public void WindowClosesWhenTheAnimationStops()
	{
		Program.Main();
		Step(0, 600);
		Assert.False(Uno.Application.Current.Window.IsClosed);
		Step(600, 601);
		Assert.True(Uno.Application.Current.Window.IsClosed);
	}
}
