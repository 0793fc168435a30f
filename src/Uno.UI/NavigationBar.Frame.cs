/*
 * Binds the bar to a frame. SetFrame moves the Navigated and TitleChanged subscriptions from the
 * old frame to the new one, so only the current frame drives the bar, and refreshes the title
 * once. Either event leads to the same title refresh.
 */
namespace Uno.UI
{
	public partial class NavigationBar
	{
		void SetFrame(Frame frame)
		{
			// Rebinding the same frame returns early, so handlers are never subscribed twice.
			if (_frame == frame) return;
			if (_frame != null)
			{
				_frame.Navigated -= OnFrameTitleChanged;
				_frame.TitleChanged -= OnFrameTitleChanged;
			}
			_frame = frame;
			if (_frame != null)
			{
				_frame.Navigated += OnFrameTitleChanged;
				_frame.TitleChanged += OnFrameTitleChanged;
			}
			OnTitleChanged();
		}

		void OnFrameTitleChanged(object sender, EventArgs args)
		{
			OnTitleChanged();
		}
	}
}
