/*
 * Wraps a native playback channel handle, forwarding pause, play, position and status queries to
 * ChannelImpl. Player creates each Channel and keeps it in its list. Disposing the channel resets
 * the native channel and, on the managed path, asks its player to drop it from that list.
 */
namespace Experimental.Audio
{
    public class Channel : System.IDisposable
    {
        private ChannelHandle _handle;
        private ChannelHandle Handle
        {
            get { return this._handle; }
            set { this._handle = value; }
        }

        public double Position
        {
            set { ChannelImpl.SetPosition(this.Handle, value); }
        }

        public bool IsPlaying
        {
            get { return ChannelImpl.IsPlaying(this.Handle); }
        }

        public bool IsFinished
        {
            get { return ChannelImpl.IsFinished(this.Handle); }
        }

        private bool _isDisposed;
        private Player _player;

        public void Pause()
        {
            ChannelImpl.Pause(this.Handle);
        }

        public void Play()
        {
            // The else pairs with the inner if: when not playing, a finished channel restarts from
            // the start and a paused one resumes. A channel already playing is left alone.
            if (!IsPlaying) 
            if (IsFinished)
                ChannelImpl.PlayFromStart(Handle);
            else
                ChannelImpl.UnPause(this.Handle);
        }

        private void Reset()
        {
            ChannelImpl.ResetChannel(this.Handle);
        }

        protected void Dispose(bool safeToFreeManaged)
        {
            if (!_isDisposed)
            {
                // Set before the reset, so a second Dispose call does nothing.
                _isDisposed = true;
                Reset();

                if (safeToFreeManaged)
                {
                    if (_player != null)
                    {
                        // Removes this channel from the player's tracked list; the player ignores
                        // the call once it is itself disposing.
                        _player.ReleaseChannel(this);
                    }

                    _player = null;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        public Channel(ChannelHandle handle, Player player)
        {
            this.Handle = handle;
            _player = player;
            _isDisposed = false;
        }
    }
}
