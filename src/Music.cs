/*
 * Configures the window and a music channel, then ties playback to an animation: when the
 * animation starts, the channel seeks to the animation's current time and plays, and when it
 * stops, the window closes.
 */
using Uno;
using Uno.Designer;
using Uno.Graphics;
using Uno.Platform;
using Uno.Scenes;
using Experimental.Audio;
using Uno.Animations;

namespace Zenladex
{
	public class MusicPlayer : Uno.Scenes.Node
	{
		Experimental.Audio.Player player;
		Experimental.Audio.Sound sound;
		Experimental.Audio.Channel _chan;
		Uno.Animations.Animation _animation;
		
		public MusicPlayer()
		{
			player = new Experimental.Audio.Player();
			Uno.Application.Current.Window.Title = "Calrevo";
			Uno.Application.Current.Window.Fullscreen = true;
			Uno.Application.Current.Window.KeyDown += ExitOnEsc;
			Uno.Application.Current.Window.PointerCursor = Uno.Platform.PointerCursor.None;	
			
			sound = player.CreateSound((BundleFile)Uno.Runtime.Implementation.Internal.BundleRegistry.Get(7));
			_chan = player.PlaySound(sound, true);
			// The channel is paused straight after PlaySound, so no audio is heard until
			// AnimationStarted runs.
			_chan.Pause();	
		}
		
		public Animation Animation
		{
			set
			{
				_animation = value;
				_animation.Started += AnimationStarted;
				_animation.Stopped += AnimationStopped;
			}
		}
		
		void ExitOnEsc(object sender, KeyEventArgs e)
		{
			if (e.Key == Uno.Platform.Key.Escape)
				Uno.Application.Current.Window.Close();	
		}
		
		void AnimationStarted(Uno.Animations.Player player)
		{
			// Seeking before playing keeps the audio aligned when the animation starts part-way
			// through rather than at its beginning.
			_chan.Position = player.CurrentTime;
			_chan.Play();
		}

		void AnimationStopped(Uno.Animations.Player player)
		{
			Uno.Application.Current.Window.Close();	
		}
	}
}
