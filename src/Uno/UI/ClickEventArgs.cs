/*
 * Click delegate type and event arguments that only forward a target node to SceneEventArgs.
 */
namespace Uno.UI {
using Uno.Scenes;

	public delegate void ClickEventHandler(object sender, ClickEventArgs args);

	public class ClickEventArgs: SceneEventArgs {
		public ClickEventArgs(INode target): base(target) {
		}
	}
}
