/*
 * Packs a normal and a linear depth into one Float4: the normal's direction goes into two
 * components, and the depth is split into a coarse and a fine part.
 */
using Uno;
using Uno.Graphics;

namespace Lorsara.CalreTec
{
    public static class BufferPacker
    {
        public static Float4 PackNormalDepth(Float3 normal, float linearDepth)
        {
            return new Float4(PackNormal(normal), PackFloat16(linearDepth));
        }

        public static Float2 PackNormal(Float3 n)
        {
            float f = Math.Sqrt(8f * n.Z + 8f);
            return new Float2(n.X, n.Y) / f + 0.5f;
        }

        public static Float2 PackFloat16(float depth)
        {
            // Example depth 0.5: (0.5, 127.5) becomes (0.5, 0.5) after Frac, then x loses 0.5/255,
            // giving about (0.498, 0.5).
            var enc = new Float2(1f, 255f) * depth;
            enc = new Float2(Frac(enc.X), Frac(enc.Y));
            enc -= new Float2(enc.Y / 255f, 0);
            return enc;
        }

        public static float Frac(float f)
        {
            return f - Math.Floor(f);
        }
    }
}
