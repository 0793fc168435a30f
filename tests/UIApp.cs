using Uno.Scenes;
using Uno.UI;

// The demo's bundle and theme (Program.Main), then an application whose scene holds a UI root.
class UIApp : Uno.Application
{
	/// <summary>
	/// The scene holds the UI root; Update and Draw only forward to it.
	/// </summary>
	readonly Scene _scene = new Scene();

	UIApp(Element root)
	{
		_scene.Children.Add(root);
	}

	public static void Start(Element root)
	{
		Program.Main();
		new UIApp(root);
	}

	public override void Update()
	{
		_scene.Update();
	}

	public override void Draw()
	{
		_scene.Draw();
	}
}
