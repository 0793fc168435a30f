// Stand-in for the Uno engine: an entity's position, rotation and scaling, relative to the nearest parent entity's transform.
namespace Uno.Scenes
{
	public class Transform : Component
	{
		Float3 _position;
		Float4 _rotation = new Float4(0, 0, 0, 1);
		Float3 _scaling = new Float3(1);

		public Float3 Position
		{
			get { return _position; }
			set { _position = value; }
		}

		public Float3 Scaling
		{
			get { return _scaling; }
			set { _scaling = value; }
		}

		// Euler angles in degrees, applied about X, then Y, then Z.
		public Float3 RotationDegrees
		{
			set
			{
				var r = value * ((float)System.Math.PI / 180);
				_rotation = Quaternion.Mul(Quaternion.Axis(new Float3(0, 0, 1), r.Z),
					Quaternion.Mul(Quaternion.Axis(new Float3(0, 1, 0), r.Y), Quaternion.Axis(new Float3(1, 0, 0), r.X)));
			}
		}

		Transform ParentTransform
		{
			get
			{
				var parent = Entity != null ? Entity.ParentEntity : null;
				return parent != null ? parent.FindTransform() : null;
			}
		}

		Float4x4 Local
		{
			get
			{
				var m = Quaternion.ToMatrix(_rotation);
				m.M11 *= _scaling.X; m.M12 *= _scaling.X; m.M13 *= _scaling.X;
				m.M21 *= _scaling.Y; m.M22 *= _scaling.Y; m.M23 *= _scaling.Y;
				m.M31 *= _scaling.Z; m.M32 *= _scaling.Z; m.M33 *= _scaling.Z;
				m.M41 = _position.X; m.M42 = _position.Y; m.M43 = _position.Z;
				return m;
			}
		}

		public Float4x4 World
		{
			get
			{
				var parent = ParentTransform;
				return parent != null ? Matrix.Mul(Local, parent.World) : Local;
			}
		}

		public Float3 AbsolutePosition
		{
			get
			{
				var w = World;
				return new Float3(w.M41, w.M42, w.M43);
			}
			set
			{
				var parent = ParentTransform;
				if (parent == null)
				{
					_position = value;
					return;
				}
				var p = Vector.Transform(new Float4(value, 1), Matrix.Invert(parent.World));
				_position = p.XYZ / p.W;
			}
		}

		// A unit quaternion (X, Y, Z, W).
		public Float4 AbsoluteRotationQuaternion
		{
			get
			{
				var parent = ParentTransform;
				return parent != null ? Quaternion.Mul(parent.AbsoluteRotationQuaternion, _rotation) : _rotation;
			}
			set
			{
				var parent = ParentTransform;
				_rotation = parent != null ? Quaternion.Mul(Quaternion.Conjugate(parent.AbsoluteRotationQuaternion), value) : value;
			}
		}
	}

	static class Quaternion
	{
		public static Float4 Axis(Float3 axis, float radians)
		{
			return new Float4(axis * Math.Sin(radians / 2), Math.Cos(radians / 2));
		}

		// The rotation b, then a.
		public static Float4 Mul(Float4 a, Float4 b)
		{
			return new Float4(
				a.W * b.X + a.X * b.W + a.Y * b.Z - a.Z * b.Y,
				a.W * b.Y - a.X * b.Z + a.Y * b.W + a.Z * b.X,
				a.W * b.Z + a.X * b.Y - a.Y * b.X + a.Z * b.W,
				a.W * b.W - a.X * b.X - a.Y * b.Y - a.Z * b.Z);
		}

		public static Float4 Conjugate(Float4 q)
		{
			return new Float4(-q.X, -q.Y, -q.Z, q.W);
		}

		// Row-vector form: v * ToMatrix(q) rotates v by q.
		public static Float4x4 ToMatrix(Float4 q)
		{
			float x = q.X, y = q.Y, z = q.Z, w = q.W;
			return new Float4x4(
				new Float4(1 - 2 * (y * y + z * z), 2 * (x * y + z * w), 2 * (x * z - y * w), 0),
				new Float4(2 * (x * y - z * w), 1 - 2 * (x * x + z * z), 2 * (y * z + x * w), 0),
				new Float4(2 * (x * z + y * w), 2 * (y * z - x * w), 1 - 2 * (x * x + y * y), 0),
				new Float4(0, 0, 0, 1));
		}
	}
}
