/*
 * One history record, holding either a live Element or a factory together with the state saved
 * from the page it built.
 */
namespace Uno.UI {
	using Uno.Collections;
	
	class HistoryEntry {
		public HistoryEntry(Element elm) { this.Element = elm; }
		public HistoryEntry(ElementFactory factory, object state) {
			this.ElementFactory = factory;
			this.State = state;
		}
		
		public Element Element;
		public ElementFactory ElementFactory;
		public object State;
	}
}
