// Stand-in for the Uno engine: the root of a scene; the application updates and draws it once a frame.
namespace Uno.Scenes
{
	public class Scene : Node
	{
		public Float4 ClearColor { get; set; }
		public Entity Camera { get; set; }

		public override void Update()
		{
			Context.BeginFrame();
			Input.Attach(this);
			base.Update();
		}

		public override void Draw()
		{
			if (Camera != null)
				Context.PushCamera(Camera);
			Context.Clear(ClearColor, 1);
			base.Draw();
			Context.Flush();
			if (Camera != null)
				Context.PopCamera();
		}
	}
}
