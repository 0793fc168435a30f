namespace Uno.UI {
	using Uno.Collections;
	using Uno.Scenes;
	using Uno.Designer;
	
	using Uno.Graphics;

	/**
		A text control which raises Click when tapped.

		\designer Spawnable
		\sa Click
	*/
	[Spawnable]
	public class Button: TextControl
	{
		/**
			\group Events.Common
		*/
		[Group("Events")]
		public ClickEventHandler Click;

		virtual protected void OnClick(ClickEventArgs args) {
			if (Click != null) Click(this, args);
		}

		protected override void OnPointerTapped(Uno.Scenes.PointerTappedArgs args) {
			// Click fires before the base tap handling runs.
			OnClick(new ClickEventArgs(this));
			base.OnPointerTapped(args);
		}
	}

	/**
		\note Goes back in the nearest navigation context when clicked; does nothing if there is none.
		
		\sa Click
	*/
	public class BackButton: Button
	{
		protected override void OnClick(ClickEventArgs args) {
			var ctx = this.FindNavigationContext();
			if (ctx != null) {
				ctx.GoBack();
				args.IsHandled = true;
			}
			// Click handlers still run after a back navigation, and they see IsHandled already set
			// to true.
			base.OnClick(args);
		}
	}
}
