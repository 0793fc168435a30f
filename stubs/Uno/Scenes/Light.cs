// Stand-in for the Uno engine: lights, visited by a light renderer through one method per light kind.
namespace Uno.Scenes
{
	public interface ILightVisitor
	{
		void Visit(PointLight light);
	}

	public abstract class Light : Component
	{
		public abstract void Accept(ILightVisitor visitor);
	}

	public class PointLight : Light
	{
		public float Range { get; set; }
		public Float3 Color { get; set; }
		public float Multiplier { get; set; }

		public override void Accept(ILightVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
