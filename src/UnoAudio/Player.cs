/*
 * Owns a native player handle and the channels it has started. The first Player constructed starts
 * the audio system once and ties its shutdown to the window's Closed event; later players skip
 * that step. Sounds are loaded from bundle files by name, and each PlaySound result is tracked
 * until it is disposed.
 */
using System;
using Uno;
using Uno.Platform;
using Uno.Collections;

namespace Experimental.Audio
{
    public class Player: IDisposable
    {
        private static bool firstPlayer = true;
        private static void AudioSystemStartup()
        {
            // Cleared before startup, so the static setup runs only for the first Player.
            firstPlayer = false;
            Application.Current.Window.Closed += AudioSystemShutdown;
            PlayerImpl.Startup();
        }

        private static void AudioSystemShutdown(object sender, Uno.EventArgs args)
        {
            PlayerImpl.Shutdown();
        }

        private PlayerHandle _handle = null;
        private List<Channel> _channels = null;
        private bool _canRelease = true;

        public void Dispose()
        {
            List<Channel> tmpList = _channels;
            // The list is detached before disposing channels because each Channel.Dispose calls
            // ReleaseChannel. That method then sees null and returns instead of editing the list
            // being iterated. A second Dispose finds null and exits.
            _channels = null;
            if (tmpList == null)
                return;

            foreach (Channel channel in tmpList)
            {
               channel.Dispose();
            }
            if (_canRelease)
                PlayerImpl.Release(_handle);
        }

        public Player()
        {
            if (firstPlayer)
                AudioSystemStartup();
            _handle =  PlayerImpl.Create();
            _channels = new List<Channel>();
            _canRelease = true;
        }

        public Sound CreateSound(BundleFile file)
        {
            return new Sound(PlayerImpl.CreateSoundFromBundle(_handle, file.Name));
        }

        public Channel PlaySound(Sound sound, bool loop)
        {
            var channel = new Channel(PlayerImpl.PlaySound(_handle, sound.Handle, loop), this);
            _channels.Add(channel);
            return channel;
        }

        internal void ReleaseChannel(Channel channel)
        {
            if (_channels == null)
                return;

            _channels.Remove(channel);
        }
    }
}
