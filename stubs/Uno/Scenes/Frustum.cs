// Stand-in for the Uno engine: a camera's perspective frustum; its view follows the entity's transform.
namespace Uno.Scenes
{
	public class Frustum : Component
	{
		public float FovDegrees { get; set; }
		public float Aspect { get; set; }
		public bool UseContextAspect { get; set; }
		public float ZNear { get; set; }
		public float ZFar { get; set; }

		public Frustum()
			: this(45, 1, 1, 1000)
		{
		}

		public Frustum(float fovDegrees, float aspect, float zNear, float zFar)
		{
			FovDegrees = fovDegrees;
			Aspect = aspect;
			ZNear = zNear;
			ZFar = zFar;
		}

		float ActualAspect
		{
			get
			{
				var size = Context.Viewport.Size;
				return UseContextAspect && size.Y > 0 ? (float)size.X / size.Y : Aspect;
			}
		}

		// Right-handed, looking down -Z, depth to -1..1; row vectors.
		public Float4x4 Projection
		{
			get
			{
				var f = 1 / (float)System.Math.Tan(FovDegrees * System.Math.PI / 360);
				var m = new Float4x4();
				m.M11 = f / ActualAspect;
				m.M22 = f;
				m.M33 = (ZFar + ZNear) / (ZNear - ZFar);
				m.M34 = -1;
				m.M43 = 2 * ZFar * ZNear / (ZNear - ZFar);
				return m;
			}
		}

		public Float4x4 InverseProjection
		{
			get { return Matrix.Invert(Projection); }
		}

		public Float4x4 View
		{
			get
			{
				var t = Entity != null ? Entity.FindTransform() : null;
				return t != null ? Matrix.Invert(t.World) : Float4x4.Identity;
			}
		}

		public Float4x4 ViewProjection
		{
			get { return Matrix.Mul(View, Projection); }
		}
	}
}
