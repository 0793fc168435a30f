/*
 * Keyframed float animation. Sample finds the segment around the time and eases from the segment's
 * first keyframe Value toward the next keyframe, using the first keyframe's easing. A split
 * keyframe carries a separate LeftValue. That value is used when approaching the keyframe from the
 * left and before the first keyframe, and Value applies from the keyframe onward.
 */
using Uno;
using Uno.Collections;

namespace Uno.Animations
{
    public sealed class FloatTrack : Track<float>
    {
        readonly List<FloatKeyframe> _keyframes = new List<FloatKeyframe>();

        public IList<FloatKeyframe> Keyframes
        {
            get { return _keyframes; }
        }

        public override float Sample(double time)
        {
            if (_keyframes.Count == 0)
                return 0;

            var first = _keyframes[0];
            if (time < first.Time)
                return first.IsSplit ? first.LeftValue : first.Value;

            // The scan expects keyframes in ascending Time order and stops at the first keyframe
            // later than time.
            for (int i = 0; i < _keyframes.Count - 1; i++)
            {
                var k = _keyframes[i];
                var next = _keyframes[i + 1];
                if (time < next.Time)
                {
                    // Keys at 1.0 (Value 10) and 3.0 (Value 20) with time 2.0 give p = 0.5, which
                    // with Linear easing yields 15.
                    var p = (float)((time - k.Time) / (next.Time - k.Time));
                    var to = next.IsSplit ? next.LeftValue : next.Value;
                    return k.Value + (to - k.Value) * EasingFunctions.FromEasing(k.Easing)(p);
                }
            }
            // At or after the last keyframe's time, its Value holds.
            return _keyframes[_keyframes.Count - 1].Value;
        }

        internal static float Sample(FloatTrack track, double time)
        {
            return track == null ? 0 : track.Sample(time);
        }
    }

    public sealed class FloatKeyframe
    {
        public double Time { get; set; }
        public float Value { get; set; }
        public float LeftValue { get; set; }
        public bool IsSplit { get; set; }
        public Easing Easing { get; set; }
    }
}
