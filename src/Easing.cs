/*
 * Easing curves that map progress p to eased progress. FromEasing returns the function for each
 * Easing value and falls back to Linear for any value it does not list. Each curve gives 0 at p =
 * 0 and 1 at p = 1.
 */
using Uno;

namespace Uno.Animations
{
    public enum Easing
    {
        Linear,
        SinusoidalInOut,
        QuinticInOut,
        ExponentialOut,
        BounceOut
    }

    public delegate float EasingFunction(float p);

    public static class EasingFunctions
    {
        public static EasingFunction FromEasing(Easing easing)
        {
            switch (easing)
            {
                case Easing.SinusoidalInOut: return SinusoidalInOut;
                case Easing.QuinticInOut: return QuinticInOut;
                case Easing.ExponentialOut: return ExponentialOut;
                case Easing.BounceOut: return BounceOut;
                default: return Linear;
            }
        }

        public static float Linear(float p)
        {
            return p;
        }

        public static float SinusoidalInOut(float p)
        {
            return (1 - Math.Cos((float)Math.PI * p)) / 2;
        }

        public static float QuinticInOut(float p)
        {
            if (p < 0.5f)
                return 16 * p * p * p * p * p;
            var q = p - 1;
            return 1 + 16 * q * q * q * q * q;
        }

        public static float ExponentialOut(float p)
        {
            // The p >= 1 test returns exactly 1, where the formula alone would give 1 - 2^-10,
            // about 0.999.
            return p >= 1 ? 1 : 1 - Math.Pow(2.0f, -10 * p);
        }

        public static float BounceOut(float p)
        {
            const float s = 7.5625f;
            // Four parabolas of the same curvature, each bump peaking closer to 1. At p = 1/2.75
            // the first gives 7.5625·(1/2.75)² = 1, the first contact.
            if (p < 1 / 2.75f)
                return s * p * p;
            if (p < 2 / 2.75f)
            {
                p -= 1.5f / 2.75f;
                return s * p * p + 0.75f;
            }
            if (p < 2.5f / 2.75f)
            {
                p -= 2.25f / 2.75f;
                return s * p * p + 0.9375f;
            }
            p -= 2.625f / 2.75f;
            return s * p * p + 0.984375f;
        }
    }
}
