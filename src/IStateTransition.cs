/*
 * Declares a state transition that is driven by repeated calls to an Update that returns a bool.
 */
namespace Uno.Animations
{
    public interface IStateTransition
    {
        bool Update();
    }
}
