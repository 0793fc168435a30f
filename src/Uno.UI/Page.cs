/*
 * Holds a title plus state hooks: SaveState and RestoreState forward to virtual methods that
 * return null and do nothing unless a subclass overrides them.
 */
using Uno;
using Uno.Scenes;
using System;
namespace Uno.UI
{
	public class Page: ContentControl, IPage, ITitleElement
	{
		string _title;
		public event Action TitleChanged;
		/// <summary>
		/// Assigning an equal title raises no event.
		/// </summary>
		public string Title { get { return _title; } set { if (_title == value) return; _title = value; OnTitleChanged(); } }
		public object SaveState() { return OnSaveState(); }
		protected virtual object OnSaveState() { return null; }
		public void RestoreState(object state) { OnRestoreState(state); }
		protected virtual void OnRestoreState(object state) { }
		protected virtual void OnTitleChanged()
		{
			if (TitleChanged != null) TitleChanged();
		}
	}
}
