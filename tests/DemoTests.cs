/*
 * Runs the whole demo from Program.Main on a 0.1 s clock and checks what it draws and plays at
 * chosen times. The checks cover which programs appear, the uniforms of single draws, how the
 * outer Postproc chains onto the backbuffer, audio positions and the window's lifecycle. Draw
 * counts fall back to 0 between checks, so DrawLog is not a running total of the whole run.
 */
using System.Linq;
using Experimental.Audio;
using Uno;
using Uno.Graphics;
using Uno.Runtime.Implementation.Internal;
using Uno.Runtime.Implementation.ShaderBackends.OpenGL;
using Xunit;

public class DemoTests
{
	// Runs the demo's frames on a 0.1 s clock from `from` (exclusive) up to `to` seconds.
	static void Step(int from, int to)
	{
		// Step(0, 110) runs frames at 0.1, 0.2, … 11.0 s. Times are absolute, so each call picks
		// up where the last one ended.
		for (int i = from + 1; i <= to; i++)
			Host.Frame(i / 10.0);
	}

	static int Count(int program)
	{
		return DrawLog.Draws.Count(d => d.Program == program);
	}

	// The outer Postproc's draws: distortion (72) on, image (73) and colour (74) overlays, scanlines, vignette.
	static int[] FromTheDistortion()
	{
		return DrawLog.Draws.Select(d => d.Program).SkipWhile(p => p != 72).ToArray();
	}

	[Fact]
	public void TimelineSwitchesModelPlasmaAndCubes_LightFollowsItsKeyframes_PlasmaFollowsTheClock()
	{
		Program.Main();
		Step(0, 110);
		Assert.Equal(new[] { 1, 0, 0 }, new[] { Count(32), Count(62), Count(71) });

		Step(110, 178);
		Assert.Equal(new[] { 0, 1 }, new[] { Count(32), Count(71) });
		var plasma = DrawLog.Draws.Single(d => d.Program == 71).Uniforms;
		// At 17.8 s the plasma's clock is 17.8 * 2 = 35.6: c gets -35.6, f gets 71.2 and h gets (2
		// sin 35.6, 2 cos 35.6).
		float time = 17.8f * 2;
		Assert.Equal(new object[] { -time, time * 2 }, new[] { plasma["c"], plasma["f"] });
		Assert.Equal(new Float2(Math.Sin(time) * 2, Math.Cos(time) * 2), plasma["h"]);

		Step(178, 200);
		// By 20.0 s program 32 draws twice, 62 draws once with uniform f of 1, and 71 is gone.
		Assert.Equal(new[] { 2, 1, 0 }, new[] { Count(32), Count(62), Count(71) });
		Assert.Equal(1f, DrawLog.Draws.Single(d => d.Program == 62).Uniforms["f"]);
	}

	[Fact]
	public void PostprocDistortsWhatItsChildrenDrew_OverlaysFollowTheTimeline()
	{
		Program.Main();
		Step(0, 330);
		Assert.Equal(new[] { 72, 74, 75, 76 }, FromTheDistortion());
		var blit = DrawLog.Draws.Single(d => d.Program == 60);
		var distort = DrawLog.Draws.Single(d => d.Program == 72);
		// The distortion samples the colour buffer that program 60 drew into and renders straight
		// to the backbuffer.
		Assert.Same(((Framebuffer)blit.Target).ColorBuffer, distort.Samplers["j"]);
		Assert.Same(Application.Current.GraphicsContext.Backbuffer, distort.Target);
		Assert.Equal(new Float4(1), DrawLog.Draws.Single(d => d.Program == 74).Uniforms["b"]);

		Step(330, 580);
		// By 58.0 s the image overlay 73 has replaced the colour overlay 74.
		Assert.Equal(new[] { 72, 73, 75, 76 }, FromTheDistortion());
		Assert.Equal(1.000221f, DrawLog.Draws.Single(d => d.Program == 73).Uniforms["b"]);

		var post = new Zenladex.Postproc { OverlayColor = new Float4(1), OverlayFlicker = 1 };
		var scene = new Uno.Scenes.Scene();
		scene.Children.Add(post);
		DrawLog.Clear();
		scene.Draw();
		// For frame time f, a standalone Postproc with flicker 1 gives an overlay alpha of 1 -
		// |sin(35.3 f) * cos(24.3 f)|.
		var f = (float)Application.Current.FrameTime;
		var overlay = (Float4)DrawLog.Draws.Single(d => d.Program == 74).Uniforms["b"];
		Assert.Equal(1 - Math.Abs(Math.Sin(f * 35.3f) * Math.Cos(f * 24.3f)), overlay.W, 4);
	}

	[Fact]
	public void MusicPlaysFromTheAnimationTime()
	{
		Program.Main();
		var channel = PlayerImpl.Channels.Last();
		Assert.True(ChannelImpl.IsPlaying(channel));
		Step(0, 50);
		// Fifty 0.1 s frames advance the music to 5.0 s, matching the clock from 0.
		Assert.Equal(5.0, channel.Position, 9);
	}

	[Fact]
	public void ChannelPausesSeeksAndResumes_AFinishedOnePlaysFromTheStart()
	{
		Program.Main();
		var player = new Player();
		var channel = player.PlaySound(player.CreateSound((BundleFile)BundleRegistry.Get(7)), false);
		var handle = PlayerImpl.Channels.Last();
		Step(0, 10);
		channel.Pause();
		Step(10, 20);
		// Paused at 1.0 s, the position stays at 1.0 through the next ten frames.
		Assert.Equal(new object[] { false, 1.0 }, new object[] { channel.IsPlaying, handle.Position });
		channel.Position = 30;
		channel.Play();
		Step(20, 30);
		channel.Play(); // already playing: no rewind
		Assert.Equal(new object[] { true, 31.0 }, new object[] { channel.IsPlaying, handle.Position });

		var shortOne = new Channel(PlayerImpl.PlaySound(null, new SoundHandle(1), false), player);
		Step(30, 50);
		// After two more seconds the channel on SoundHandle(1) has finished, and Play restarts it
		// at 0.
		Assert.True(shortOne.IsFinished);
		shortOne.Play();
		Assert.Equal(new object[] { true, 0.0 }, new object[] { shortOne.IsPlaying, PlayerImpl.Channels.Last().Position });
	}

	[Fact]
	public void StartTitlesTheWindowFullscreenWithoutCursor_EscapeClosesIt()
	{
		Program.Main();
		Step(0, 10);
		var window = Application.Current.Window;
		Assert.Equal(new object[] { "Calrevo", true, Uno.Platform.PointerCursor.None }, new object[] { window.Title, window.Fullscreen, window.PointerCursor });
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
		Assert.False(Application.Current.Window.IsClosed);
		// The window stays open through the 60.0 s frame and is closed by the 60.1 s one.
		Step(600, 601);
		Assert.True(Application.Current.Window.IsClosed);
	}
}
