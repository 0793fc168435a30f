/*
 * Tracks a play position within an Animation against frame time, with start, pause, resume and
 * seek controls. Update, called by a group or transition once per frame, recomputes the position
 * from the start time and loops or halts at the animation length. CurrentTime is the time at which
 * AnimationManager samples this state's tracks.
 */
using Uno;

namespace Uno.Animations
{
    public sealed class State
    {
        [Uno.Designer.Primary]
        Animation _Animation;
        
        [Uno.Designer.Primary]
        public Animation Animation 
        { 
            [Uno.Designer.Primary]
            get { return _Animation; }
            [Uno.Designer.Primary]
            set { _Animation = value; }
        }

        double _currentTime;
        bool _isPlaying;
        double _startTime;

        internal double CurrentTime
        {
            get { return _currentTime; }
        }

        [Uno.Designer.DesignerName("Play trigger")]
        PlayTrigger _PlayTrigger;
        
        [Uno.Designer.DesignerName("Play trigger")]
        public PlayTrigger PlayTrigger
        {
            get { return _PlayTrigger; }
        }

        public void Start()
        {
            _isPlaying = true;
            // Deriving the start from CurrentTime makes Start continue from the current position
            // instead of restarting at zero.
            _startTime = Time.FrameTimeDouble - CurrentTime;
        }

        public void Resume()
        {
            if (!_isPlaying)
                Start();
        }

        public void Pause()
        {
            _isPlaying = false;
        }

        public void Seek(double time)
        {
            _currentTime = time;
            // Setting both fields holds the position at time while paused and lets a later Start
            // or Update continue from it.
            _startTime = Time.FrameTimeDouble - time;
        }

        public void Update()
        {
            if (!_isPlaying) return;
            
            var anim = Animation;
            if (anim == null)
                return;
            
            var t = Time.FrameTimeDouble;
            _currentTime = t - _startTime;
            // The check uses >=, so reaching exactly Length already wraps when looping. For
            // example, length 2 and 5 elapsed give 1.
            if (_currentTime >= anim.Length)
            {
                if (Animation.Loop)
                {
                    _currentTime = Math.Mod(_currentTime, anim.Length);
                    _startTime = t - _currentTime;
                }
                else
                {
                    _isPlaying = false;
                    _currentTime = anim.Length;
                }
            }
        }

        public State() {}

        public State(Animation anim)
        {
            Animation = anim;
        }
    }
}
