/*
 * Holds a list of tracks with a length and a loop flag, and starts a Player over them. The Player
 * reports back through OnStarted and OnStopped, which raise the Started and Stopped events to any
 * subscribers.
 */
using Uno;
using Uno.Collections;
using Uno.Scenes;

namespace Uno.Animations
{
    public class Animation
    {
        List<Track> _tracks;
        double _length;
        bool _loop;
        
        [Uno.Designer.Content] 
        public IList<Track> Tracks { get { return _tracks; } }
        
        [Uno.Designer.Interval(0.125f)]
        public double Length { get { return _length; } set { _length = value; } }

        public bool Loop { get { return _loop; } set { _loop = value; } }

        public Animation()
        {
            _tracks = new List<Track>();
        }

        /**
            Starts playing the animation and returns a `Player`
            that can be used to control it.
        */
        public Player Play(Action whenDone)
        {
            var p = new Player(this, whenDone);
            // Start registers the player for per-frame updates, so the player returned here is
            // already running.
            p.Start();
            return p;
        }

        public event Action<Player> Started;
        internal void OnStarted(Player p)
        {
            if (Started != null)
                Started(p);
        }
        public event Action<Player> Stopped;
        internal void OnStopped(Player p)
        {
            if (Stopped != null)
                Stopped(p);
        }
    }
}
