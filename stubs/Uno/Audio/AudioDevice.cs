// Stand-in for the Uno engine: the audio device behind Experimental.Audio, keeping each channel's state against the application clock.
using System.Collections.Generic;
using Uno.Runtime.Implementation.Internal;

namespace Experimental.Audio
{
	public class PlayerHandle
	{
	}

	public class SoundHandle
	{
		public readonly double Length;

		public SoundHandle(double length)
		{
			Length = length;
		}
	}

	public class ChannelHandle
	{
		public readonly SoundHandle Sound;
		public readonly bool Loop;
		internal bool Playing;
		internal double StartPosition;
		internal double StartTime;

		public ChannelHandle(SoundHandle sound, bool loop)
		{
			Sound = sound;
			Loop = loop;
		}

		public double Position
		{
			get
			{
				double position = StartPosition + (Playing ? Now - StartTime : 0);
				// With the infinite sound length used here, the modulo leaves the position
				// unchanged.
				return Loop ? position % Sound.Length : position;
			}
		}

		internal static double Now
		{
			// Positions follow the application's frame time, not an audio clock, so they advance
			// only between frames.
			get { return Uno.Application.Current.FrameTime; }
		}
	}

	public static class PlayerImpl
	{
		// What the device plays, readable like the draw log: every channel opened, in order.
		public static readonly List<ChannelHandle> Channels = new List<ChannelHandle>();

		/// <summary>
		/// No audio device is opened and no sound is heard; these calls do nothing.
		/// </summary>
		public static void Startup()
		{
		}

		public static void Shutdown()
		{
		}

		public static PlayerHandle Create()
		{
			return new PlayerHandle();
		}

		public static void Release(PlayerHandle player)
		{
		}

		// The placeholder sound files hold nothing decodable, so a sound's length is unknown: it never ends.
		public static SoundHandle CreateSoundFromBundle(PlayerHandle player, string name)
		{
			BundleRegistry.PathOf(name);
			return new SoundHandle(double.PositiveInfinity);
		}

		public static ChannelHandle PlaySound(PlayerHandle player, SoundHandle sound, bool loop)
		{
			var channel = new ChannelHandle(sound, loop);
			Channels.Add(channel);
			ChannelImpl.PlayFromStart(channel);
			return channel;
		}
	}

	public static class SoundImpl
	{
		public static void Reset(SoundHandle sound)
		{
		}
	}

	public static class ChannelImpl
	{
		public static void SetPosition(ChannelHandle channel, double position)
		{
			channel.StartPosition = position;
			channel.StartTime = ChannelHandle.Now;
		}

		public static bool IsPlaying(ChannelHandle channel)
		{
			return channel.Playing && !IsFinished(channel);
		}

		public static bool IsFinished(ChannelHandle channel)
		{
			return !channel.Loop && channel.Position >= channel.Sound.Length;
		}

		public static void Pause(ChannelHandle channel)
		{
			channel.StartPosition = channel.Position;
			channel.Playing = false;
		}

		public static void UnPause(ChannelHandle channel)
		{
			channel.StartTime = ChannelHandle.Now;
			channel.Playing = true;
		}

		public static void PlayFromStart(ChannelHandle channel)
		{
			SetPosition(channel, 0);
			channel.Playing = true;
		}

		public static void ResetChannel(ChannelHandle channel)
		{
			SetPosition(channel, 0);
			channel.Playing = false;
		}
	}
}
