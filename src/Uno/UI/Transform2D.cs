/*
 * 2D transform built from translation, rotation in degrees and scale. Each setter raises
 * MatrixChanged only when the value really changes, and Matrix is rebuilt on every read.
 * IsIdentity compares against zero translation, zero rotation and unit scale.
 */
namespace Uno.UI
{
	public interface ITransform
	{
		event Action<ITransform> MatrixChanged;
		bool IsIdentity { get; }
		Float4x4 Matrix { get; }
	}

	public sealed class Transform2D : ITransform
	{
		Float2 _translation = new Float2(0);
		float _rotation;
		Float2 _scale = new Float2(1);

		public event Action<ITransform> MatrixChanged;

		public Float2 Translation
		{
			get { return _translation; }
			set
			{
				if (_translation == value) return;
				_translation = value;
				OnMatrixChanged();
			}
		}

		public float Rotation
		{
			get { return _rotation; }
			set
			{
				if (_rotation == value) return;
				_rotation = value;
				OnMatrixChanged();
			}
		}

		public Float2 Scale
		{
			get { return _scale; }
			set
			{
				if (_scale == value) return;
				_scale = value;
				OnMatrixChanged();
			}
		}

		void OnMatrixChanged()
		{
			if (MatrixChanged != null)
				MatrixChanged(this);
		}

		public bool IsIdentity
		{
			get { return _translation == new Float2(0) && _rotation == 0 && _scale == new Float2(1); }
		}

		public Float4x4 Matrix
		{
			get
			{
				// Degrees become radians: 90 gives π/2, making c 0 and s 1.
				var radians = _rotation * (float)Math.PI / 180.0f;
				var c = Math.Cos(radians);
				var s = Math.Sin(radians);
				// Rows hold the scaled, rotated x and y axes and then the translation, for row
				// vectors: x' = sx·c·x − sy·s·y + tx, so with 90° and unit scale (1, 0) maps to
				// (0, 1).
				return new Float4x4(
					new Float4(_scale.X * c, _scale.X * s, 0, 0),
					new Float4(-_scale.Y * s, _scale.Y * c, 0, 0),
					new Float4(0, 0, 1, 0),
					new Float4(_translation.X, _translation.Y, 0, 1));
			}
		}
	}
}
