/*
 * Scene event arguments that carry the element to bring into view, along with the target node
 * passed to the base.
 */
using Uno.Scenes;

namespace Uno.UI
{
	public class RequestBringIntoViewArgs : SceneEventArgs
	{
		Element _Element;
		public Element Element
		{
			get { return _Element; }
			private set { _Element = value; }
		}

		public RequestBringIntoViewArgs(INode target, Element elm) : base(target) { Element = elm; }
	}
}
