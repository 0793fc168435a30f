/*
 * Lists two trigger points: TransitionStart and TransitionEnd.
 */
namespace Uno.Animations
{
    public enum PlayTrigger
    {
        TransitionStart,
        TransitionEnd
    }
}
