/*
 * Wraps a three-column grid as its visual tree and exposes the assigned frame as its navigation
 * context; setting Frame goes through SetFrame.
 */
using System;
using Uno;
using Uno.UI;
using Uno.Scenes;
namespace Uno.UI
{
	public partial class NavigationBar: ContentControl, INavigationContextProvider
	{
		Frame _frame;
		public INavigationContext NavigationContext { get { return Frame; } }	
		public Frame Frame { get { return _frame; } set { SetFrame(value); } }

		public event EventHandler TitleChanged;
		readonly Grid _elementGrid;
		readonly Column _slot1;
		readonly Column _slot2;
		readonly Column _slot3;

		protected override void OnInitialize() {
			base.OnInitialize();
			VisualTree = _elementGrid;
		}

		protected virtual void OnTitleChanged()
		{
			if (TitleChanged != null) TitleChanged(this, new EventArgs());
		}

		/// <summary>
		/// The columns keep default settings, and the grid only becomes the visual tree during
		/// OnInitialize.
		/// </summary>
		public NavigationBar()
		{
			_elementGrid = new Grid();
			_elementGrid.Columns.Add(_slot1 = new Column());
			_elementGrid.Columns.Add(_slot2 = new Column());
			_elementGrid.Columns.Add(_slot3 = new Column());
		}

		EventHandler NavigationChanged;
		protected virtual void OnNavigationChanged()
		{
			if (NavigationChanged != null) NavigationChanged(this, new EventArgs());
		}
	}
}
