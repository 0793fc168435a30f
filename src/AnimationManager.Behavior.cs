/*
 * Ties the animation manager's updates to its attachment: being added to an element registers it
 * with UpdateManager, and removal unregisters it.
 */
using Uno.Scenes;

namespace Uno.UI
{
    public partial class AnimationManager : Behavior, IUpdate
    {
        public override void Added(Element element)
        {
            UpdateManager.Add(this);
        }

        public override void Removed()
        {
            UpdateManager.Remove(this);
        }
    }
}
