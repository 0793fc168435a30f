/*
 * Holds a native sound handle and resets it through SoundImpl when the application window raises
 * Closing.
 */
using Uno;

namespace Experimental.Audio
{
    public class Sound
    {
        private SoundHandle _handle;

        public SoundHandle Handle
        {
            get { return this._handle; }
            set { this._handle = value; }
        }

        private void ClosingEvent(object sender, Uno.Platform.ClosingEventArgs args)
        {
            Reset();
        }

        private void Reset()
        {
            SoundImpl.Reset(_handle);
        }

        public Sound(SoundHandle handle)
        {
            this.Handle = handle;
            // Each Sound adds its own handler, so every sound created is reset on close.
            Uno.Application.Current.Window.Closing += ClosingEvent;    
        }

    }

  
}
