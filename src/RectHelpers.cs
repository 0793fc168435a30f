/*
 * Two helpers that shift a rect and return a moved copy with the same size. MoveRectToContainRect
 * shifts rect just enough that target lies inside it, and MoveRectInsideRect shifts rect to lie
 * within bounds. In both, the left and top checks run after the right and bottom ones and win when
 * both apply.
 */
namespace Uno.UI
{
    public static class RectHelpers
    {
        public static Rect MoveRectToContainRect(Rect rect, Rect target)
        {
            var offset = new Float2(0);
            if (target.Right > rect.Right) offset.X = target.Right - rect.Right;
            // With rect 0..100 and target 120..130 the offset is 30, giving 30..130; the left
            // check then sees 120 >= 30 and keeps it.
            if (target.Left < rect.Left + offset.X) offset.X = target.Left - rect.Left;
            if (target.Bottom > rect.Bottom) offset.Y = target.Bottom - rect.Bottom;
            if (target.Top < rect.Top + offset.Y) offset.Y = target.Top - rect.Top;
            return new Rect(rect.Position + offset, rect.Size);
        }

        public static Rect MoveRectInsideRect(Rect rect, Rect bounds)
        {
            var offset = new Float2(0);
            if (rect.Right > bounds.Right) offset.X = bounds.Right - rect.Right;
            if (rect.Left + offset.X < bounds.Left) offset.X = bounds.Left - rect.Left;
            if (rect.Bottom > bounds.Bottom) offset.Y = bounds.Bottom - rect.Bottom;
            if (rect.Top + offset.Y < bounds.Top) offset.Y = bounds.Top - rect.Top;
            return new Rect(rect.Position + offset, rect.Size);
        }
    }
}
