/*
 * Plays an Animation against frame time. Start registers with UpdateManager, which then calls
 * IUpdate.Update each frame; that computes the time elapsed since _startTime, wraps or stops at
 * the animation length, and has every track update to that time. Stop unregisters, raises the
 * events and runs the whenDone callback at most once.
 */
using Uno;
using Uno.Scenes;

namespace Uno.Animations
{
    public class Player : IUpdate
    {
        readonly Animation _animation;

        public Animation Animation
        {
            get { return _animation; }
        }

        double _currentTime;

        public double CurrentTime
        {
            get { return _currentTime; }
        }

        bool _isPlaying;

        public bool IsPlaying
        {
            get { return _isPlaying; }
        }

        double _startTime;

        public void Update(double time)
        {
            foreach (var track in Animation.Tracks)
                track.Update(time);
        }

        void IUpdate.Update()
        {
            Update();
        }

        void Update()
        {
            if (IsPlaying)
            {
                // For example, start 10.0, frame 13.5 and length 3 with Loop give 3.5 mod 3 = 0.5.
                // The start then moves to 13.0, so the next frame continues from there.
                _currentTime = Time.FrameTimeDouble - _startTime;
                if (_currentTime > Animation.Length)
                {
                    if (Animation.Loop)
                    {
                        _currentTime = Math.Mod(_currentTime, Animation.Length);
                        _startTime = Time.FrameTimeDouble - _currentTime;
                    }
                    else
                    {
                        Stop();
                        // Stop runs first, so the whenDone and Stopped handlers see CurrentTime
                        // before it is clamped to Length. The final Update(Length) still runs
                        // after Stop.
                        _currentTime = Animation.Length;
                    }
                }
                Update(_currentTime);
            }
        }

        Action _whenDone;

        public event Action Stopped;
        public event Action Started;

        public Player(Animation anim, Action whenDone)
        {
            _animation = anim;
            _whenDone = whenDone;
        }
        
        public void Start()
        {
            if (_isPlaying)
                return;
            _isPlaying = true;
            // Subtracting CurrentTime makes a Start after Stop continue from the stopped time
            // instead of zero.
            _startTime = Time.FrameTimeDouble - CurrentTime;
            if (Started != null)
                Started();
            Animation.OnStarted(this);
            UpdateManager.Add(this);
        }

        public void Stop()
        {
            if (!_isPlaying)
                return;
            _isPlaying = false;
            if (Stopped != null)
                Stopped();
            Animation.OnStopped(this);
            if (_whenDone != null)
            {
                _whenDone();
                _whenDone = null;
            }
            UpdateManager.Remove(this);
        }
    }
}
