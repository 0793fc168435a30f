/*
 * Animates a Float4 by sampling four independent float tracks at the same time; any component
 * whose track is null stays at 0.
 */
using Uno;

namespace Uno.Animations
{
    public sealed class Float4Track : Track<Float4>
    {
        public FloatTrack X { get; set; }
        public FloatTrack Y { get; set; }
        public FloatTrack Z { get; set; }
        public FloatTrack W { get; set; }

        public override Float4 Sample(double time)
        {
            return new Float4(FloatTrack.Sample(X, time), FloatTrack.Sample(Y, time), FloatTrack.Sample(Z, time), FloatTrack.Sample(W, time));
        }
    }
}
