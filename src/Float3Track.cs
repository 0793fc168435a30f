/*
 * Animates a Float3 by sampling three independent float tracks, one per component, at the same
 * time; a null component track yields 0.
 */
using Uno;

namespace Uno.Animations
{
    public sealed class Float3Track : Track<Float3>
    {
        public FloatTrack X { get; set; }
        public FloatTrack Y { get; set; }
        public FloatTrack Z { get; set; }

        public override Float3 Sample(double time)
        {
            return new Float3(FloatTrack.Sample(X, time), FloatTrack.Sample(Y, time), FloatTrack.Sample(Z, time));
        }
    }
}
