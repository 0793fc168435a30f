/*
 * Drives the animation library through the shared application's frame clock. Start boots the
 * program once and returns t0, and each Host.Frame call moves to an absolute time after t0. Tracks
 * push into SetValue, so _value holds the last pushed value and _pushes counts the pushes.
 * Resetting either one shows whether later frames still write.
 */
using Uno;
using Uno.Animations;
using Uno.UI;
using Xunit;

public class AnimationTests
{
	float _value;
	int _pushes;

	void SetValue(float v)
	{
		_value = v;
		_pushes++;
	}

	static double Start()
	{
		if (Application.Current == null)
			Program.Main();
		return Time.FrameTimeDouble;
	}

	static FloatKeyframe Key(FloatTrack track, double time, float value)
	{
		var k = new FloatKeyframe();
		track.Keyframes.Add(k);
		k.Value = value;
		k.Time = time;
		return k;
	}

	/// <summary>
	/// A track keyed from `from` at time 0 to `to` at `length`; Ramp(2, 0, 10) yields 2.5 at 0.5 s.
	/// </summary>
	static Animation Ramp(double length, float from, float to)
	{
		var anim = new Animation();
		anim.Length = length;
		var track = new FloatTrack();
		anim.Tracks.Add(track);
		Key(track, 0, from);
		Key(track, length, to);
		return anim;
	}

	[Fact]
	public void PlayerDrivesTheTargetAndStopsAtLength_OrWrapsWhenLooping()
	{
		var t0 = Start();
		var anim = Ramp(2, 0, 10);
		((FloatTrack)anim.Tracks[0]).Target += SetValue;
		int started = 0, stopped = 0, done = 0;
		anim.Started += p => started++;
		anim.Stopped += p => stopped++;
		var player = anim.Play(() => done++);
		Assert.Equal(1, started);
		Host.Frame(t0 + 0.5);
		Assert.Equal(2.5f, _value, 4);
		// Past length 2 the player clamps at 2 s, pushes 10, stops, and fires Stopped and the Play
		// callback once each.
		Host.Frame(t0 + 3);
		Assert.Equal(10f, _value, 4);
		Assert.Equal(2.0, player.CurrentTime);
		Assert.False(player.IsPlaying);
		Assert.Equal(new[] { 1, 1 }, new[] { stopped, done });
		_value = -1;
		// A stopped player pushes nothing, so the sentinel -1 survives this frame.
		Host.Frame(t0 + 3.5);
		Assert.Equal(-1f, _value);

		var looping = Ramp(2, 0, 10);
		looping.Loop = true;
		((FloatTrack)looping.Tracks[0]).Target += SetValue;
		looping.Stopped += p => stopped++;
		var loopPlayer = looping.Play(() => done++);
		// The looping player starts on the frame at t0 + 3.5. At t0 + 6 it is 2.5 s in, which
		// wraps to 0.5 s and gives 2.5; at t0 + 7 it is 3.5 s in, which wraps to 1.5 s and gives
		// 7.5.
		Host.Frame(t0 + 6);
		Assert.Equal(2.5f, _value, 4);
		Assert.True(loopPlayer.IsPlaying);
		Host.Frame(t0 + 7);
		Assert.Equal(7.5f, _value, 4);
		Assert.Equal(new[] { 1, 1 }, new[] { stopped, done });
	}

	[Fact]
	public void FloatTrackSamplesAroundSplitKeysWithTheLeftKeysEasing()
	{
		var track = new FloatTrack();
		var first = Key(track, 1, 0);
		var split = Key(track, 3, 20);
		var last = Key(track, 4, 30);
		first.IsSplit = true;
		first.LeftValue = -5;
		first.Easing = Easing.QuinticInOut;
		split.IsSplit = true;
		split.LeftValue = 10;
		last.LeftValue = 99;

		// Before the first key, a split key yields its LeftValue; at a key, its Value.
		Assert.Equal(-5f, track.Sample(0));
		Assert.Equal(0f, track.Sample(1));
		// 1.5 s is a quarter of the span from 1 to 3. QuinticInOut(0.25) = 16 * 0.25^5 scales the
		// run from 0 up to split's LeftValue 10.
		Assert.Equal(10 * 16 * Math.Pow(0.25f, 5), track.Sample(1.5), 4);
		Assert.Equal(10f, track.Sample(2.999), 1);
		Assert.Equal(20f, track.Sample(3));
		// Halfway from 20 to 30 gives 25; last's LeftValue 99 is ignored because last is not
		// split.
		Assert.Equal(25f, track.Sample(3.5), 4);
		Assert.Equal(30f, track.Sample(9));
		first.IsSplit = false;
		Assert.Equal(0f, track.Sample(0));
		Assert.Equal(0f, new FloatTrack().Sample(1));
	}

	[Fact]
	public void EachEasingFollowsTheCurveItNames()
	{
		foreach (Easing e in System.Enum.GetValues(typeof(Easing)))
		{
			Assert.Equal(0f, EasingFunctions.FromEasing(e)(0), 4);
			Assert.Equal(1f, EasingFunctions.FromEasing(e)(1), 4);
		}
		Assert.Equal(0.3f, EasingFunctions.FromEasing(Easing.Linear)(0.3f), 5);
		// SinusoidalInOut(0.25) = (1 - cos(pi/4)) / 2; QuinticInOut(0.75) = 1 - 16 * 0.25^5;
		// ExponentialOut(0.5) = 1 - 2^-5.
		Assert.Equal(0.1464466f, EasingFunctions.FromEasing(Easing.SinusoidalInOut)(0.25f), 4);
		Assert.Equal(0.984375f, EasingFunctions.FromEasing(Easing.QuinticInOut)(0.75f), 4);
		Assert.Equal(0.96875f, EasingFunctions.FromEasing(Easing.ExponentialOut)(0.5f), 4);
		// BounceOut(0.5) falls on the second bounce: 7.5625 * (0.5 - 1.5/2.75)^2 + 0.75 =
		// 0.765625. 2.25/2.75 is the low point of the third bounce, 0.9375.
		Assert.Equal(0.765625f, EasingFunctions.FromEasing(Easing.BounceOut)(0.5f), 4);
		Assert.Equal(0.9375f, EasingFunctions.FromEasing(Easing.BounceOut)(2.25f / 2.75f), 4);
	}

	[Fact]
	public void VectorTracksComposeTheirSubTracks_AMissingOneGivesZero()
	{
		Float4 color = new Float4(-1);
		var x = new FloatTrack();
		var w = new FloatTrack();
		Key(x, 0, 0);
		Key(x, 2, 1);
		Key(w, 0, 0.5f);
		var track = new Float4Track();
		track.Target += v => color = v;
		track.X = x;
		track.Y = x;
		track.W = w;
		// At time 1, x gives 0.5 to both X and Y, w's single key gives 0.5, and the unset Z gives
		// 0.
		track.Update(1);
		Assert.Equal(new Float4(0.5f, 0.5f, 0, 0.5f), color);

		Float3 position = new Float3(-1);
		var track3 = new Float3Track();
		track3.Target += v => position = v;
		track3.Z = x;
		track3.Update(2);
		Assert.Equal(new Float3(0, 0, 1), position);
	}

	StateGroup Group(out State off, out State on)
	{
		off = new State(Ramp(1, 0, 0));
		on = new State(Ramp(1, 10, 10));
		((FloatTrack)off.Animation.Tracks[0]).Target += SetValue;
		((FloatTrack)on.Animation.Tracks[0]).Target += SetValue;
		var group = new StateGroup();
		group.States.Add(off);
		group.States.Add(on);
		return group;
	}

	[Fact]
	public void SwitchingStateUnderAnAttachedManagerTweensOnceAFrame()
	{
		var t0 = Start();
		State off, on;
		var group = Group(out off, out on);
		var manager = new AnimationManager();
		var panel = new Panel();
		panel.Behaviors.Add(manager);
		manager.StateGroups.Add(group);
		Assert.Same(manager, group.StateManager);
		group.AutoTransitionDuration = 1;
		group.AutoTransitionEasing = Easing.QuinticInOut;
		group.CurrentState = off;
		Host.Frame(t0);
		Assert.Equal(0f, _value);

		// The 1 s QuinticInOut tween gives 10 * 16 * 0.25^5 at 0.25 s and 10 * 16 * 0.5^5 = 5 at
		// 0.5 s, with one push per frame.
		group.CurrentState = on;
		Assert.Same(on, group.CurrentState);
		_pushes = 0;
		Host.Frame(t0 + 0.25);
		Assert.Equal(10 * 16 * Math.Pow(0.25f, 5), _value, 4);
		Host.Frame(t0 + 0.5);
		Assert.Equal(5f, _value, 4);
		Assert.Equal(2, _pushes);
		Host.Frame(t0 + 1.5);
		Assert.Null(group.OngoingTransition);
		Host.Frame(t0 + 2);
		Assert.Equal(10f, _value);

		var ramp = new State(Ramp(2, 0, 10));
		((FloatTrack)ramp.Animation.Tracks[0]).Target += SetValue;
		// Seek(1) plus half a second of frames puts the 2 s ramp at 1.5 s, which gives 7.5.
		group.ChangeState(ramp, false);
		Host.Frame(t0 + 2.5);
		ramp.Seek(1);
		Host.Frame(t0 + 3);
		Assert.Equal(7.5f, _value, 4);

		// Once the manager is removed from its panel, it drives nothing more.
		panel.Behaviors.Remove(manager);
		_value = -1;
		Host.Frame(t0 + 4);
		Assert.Equal(-1f, _value);
	}

	[Fact]
	public void ControlledProgressFollowsItsProgress_ThenATweenFinishesFromThere()
	{
		var t0 = Start();
		State off, on;
		var group = Group(out off, out on);
		var manager = new AnimationManager();
		new Panel().Behaviors.Add(manager);
		manager.StateGroups.Add(group);
		group.CurrentState = off;
		// The controlled transition follows Progress, not the clock: 0.3 gives 3 and 0.8 gives 8
		// at any frame time.
		var drag = new ControlledProgressTransition(group, off, on, EasingFunctions.Linear);
		group.BeginTransition(drag);
		drag.Progress = 0.3f;
		Host.Frame(t0 + 1);
		Assert.Equal(3f, _value, 4);
		drag.Progress = 0.8f;
		Host.Frame(t0 + 5);
		Assert.Equal(8f, _value, 4);
		Assert.Same(drag, group.OngoingTransition);

		// A 1 s linear tween taking over at progress 0.8 sets CurrentState at once. It reaches 9
		// after 0.1 s, and after 0.3 s it has clamped at 10 and finished.
		group.BeginTransition(new TweenTransition(stateGroup: group, fromState: off, toState: on, autoTransitionDuration: 1,
			easingFunction: EasingFunctions.Linear, progress: drag.Progress));
		Assert.Same(on, group.CurrentState);
		Host.Frame(t0 + 5.1);
		Assert.Equal(9f, _value, 4);
		Host.Frame(t0 + 5.3);
		Assert.Equal(10f, _value);
		Assert.Null(group.OngoingTransition);
	}
}
