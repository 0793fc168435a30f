/*
 * An application that runs Scene1's _TypeInit, creates one Scene1, and forwards each Update and
 * Draw to it.
 */
using Uno;

public class Scene1_App : Uno.Application
{
	readonly Scene1 _scene;

	public Scene1_App()
	{
		Scene1._TypeInit();
		_scene = new Scene1();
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
