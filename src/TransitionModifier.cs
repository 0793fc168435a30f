/*
 * Describes a per-track override for one from/to state pair. AnimationManager applies it to the
 * blend weight of tracks whose target object matches TargetTrack, remapping progress through
 * Delay, Duration and Easing.
 */
using Uno;

namespace Uno.Animations
{
    public sealed class TransitionModifier
    {
        double _duration;
        State _FromState;
        State _ToState;
        Easing _Easing;
        double _Delay;
        Track _TargetTrack;

        public State FromState
        {
            get { return _FromState; }
        }

        public State ToState
        {
            get { return _ToState; }
        }

        public Easing Easing
        {
            get { return _Easing; }
        }

        public double Duration
        {
            get { return _duration; }
        }

        public double Delay
        {
            get { return _Delay; }
        }

        public Track TargetTrack
        {
            get { return _TargetTrack; }
        }

        public TransitionModifier()
        {
            // Duration defaults to 1, so with Delay 0 the progress enters the easing unscaled and
            // the division in AnimationManager is not by zero.
            _duration = 1;
        }
    }
}
