/*
 * A navigation host that shows pages as its Content and keeps back and forward stacks of history
 * entries. Before each move, the current page is pushed onto one stack. A page built by a factory
 * is stored as that factory plus its saved state, and any other page is stored as the element
 * itself. Going to an entry rebuilds factory pages and restores their state, then raises
 * Navigated. A fresh navigation clears the forward stack.
 */
namespace Uno.UI {
	using Uno.Collections;
	using Uno.Scenes;
	using Uno.Platform;

	public class Frame: ContentControl, INavigationContext, INavigationContextProvider
	{
		IList<HistoryEntry> _backHistory;
		IList<HistoryEntry> _forwardHistory;

		ElementFactory _currentFactory;

		public Frame() {
			_backHistory = new List<HistoryEntry>();
			_forwardHistory = new List<HistoryEntry>();
			_defaultTitle = "Home";
		}
		
		/**
			Title displayed when Content element isn't an ITitleElement.
		*/
		string _defaultTitle;
		public string DefaultTitle {
			get { return _defaultTitle; }
		}

		public event EventHandler TitleChanged;
		public string CurrentTitle { get {
			// Content that is not an ITitleElement falls back to the default title.
			if (Content is ITitleElement) return (Content as ITitleElement).Title;
			return DefaultTitle;
		} }

		public event EventHandler Navigated;

		public INavigationContext NavigationContext { get { return this; } }

		public bool CanGoBack { get { return _backHistory.Count > 0; } }
		public bool CanGoForward { get { return _forwardHistory.Count > 0; } }

		protected override void OnContentChanged(Element oldContent, Element newContent) {
			// The title subscription moves from the old content to the new content, so only the
			// displayed page raises TitleChanged.
			if (oldContent is ITitleElement) (oldContent as ITitleElement).TitleChanged -= this.OnTitleChanged;
			if (newContent is ITitleElement) (newContent as ITitleElement).TitleChanged += this.OnTitleChanged;
		}

		protected void OnTitleChanged() {
			if (TitleChanged != null) TitleChanged(this, new EventArgs());
		}

		protected void OnNavigated() {
			if (Navigated != null) Navigated(this, new EventArgs());
		}

		public void Navigate(Element elm) {
			// Push must come before Goto, because it reads the current Content and factory.
			Push(_backHistory);
			Goto(elm);
			_forwardHistory.Clear();
		}
		public void Navigate(ElementFactory elmFactory, object state) {
			Push(_backHistory);
			Goto(elmFactory, state);
			_forwardHistory.Clear();
		}

		public void GoBack() {
			if (!CanGoBack) return;
			// The entry is taken from the back stack first, and the current page is then pushed
			// onto the forward stack. GoForward mirrors this.
			var cmd = _backHistory.RemoveLast();
			Push(_forwardHistory);
			Goto(cmd);
		}
		public void GoForward() {
			if (!CanGoForward) return;
			var cmd = _forwardHistory.RemoveLast();
			Push(_backHistory);
			Goto(cmd);
		}

		void Push(IList<HistoryEntry> history) {
			// When there is no content and no factory, nothing is recorded.
			if (_currentFactory != null) {
				// current page came from a factory
				object state = null;
				if (Content is IPage) state = (Content as IPage).SaveState();
				history.Add(new HistoryEntry(_currentFactory, state));
				// Cleared so it cannot be saved twice. Goto sets it again for factory pages.
				_currentFactory = null;
			} else if (Content != null) {
				// current page came from an element
				history.Add(new HistoryEntry(Content));
			}
		}

		void Goto(ElementFactory elmFactory, object state) {
			// A new element is built on every visit. For a new navigation the state passed to
			// RestoreState is whatever the caller gave.
			Content = elmFactory();
			if (Content is IPage) (Content as IPage).RestoreState(state);
			_currentFactory = elmFactory;
			OnNavigated();
		}
		void Goto(Element elm) {
			Content = elm;
			_currentFactory = null;
			OnNavigated();
		}
		void Goto(HistoryEntry e) {
			// A factory entry takes precedence over the stored element.
			if (e.ElementFactory != null) Goto(e.ElementFactory, e.State);
			else Goto(e.Element);
		}
	}
}
