// Stand-in for the Uno engine: packs vertex and index arrays into buffers.
namespace Uno.Runtime.Implementation.Internal
{
	public static class BufferConverters
	{
		public static Buffer ToBuffer(this ushort[] data)
		{
			var bytes = new byte[data.Length * sizeof(ushort)];
			System.Buffer.BlockCopy(data, 0, bytes, 0, bytes.Length);
			return new Buffer(bytes);
		}

		public static Buffer ToBuffer(this Float2[] data)
		{
			var floats = new float[data.Length * 2];
			for (int i = 0; i < data.Length; i++)
			{
				floats[i * 2] = data[i].X;
				floats[i * 2 + 1] = data[i].Y;
			}
			return FromFloats(floats);
		}

		public static Buffer ToBuffer(this Float3[] data)
		{
			var floats = new float[data.Length * 3];
			for (int i = 0; i < data.Length; i++)
			{
				floats[i * 3] = data[i].X;
				floats[i * 3 + 1] = data[i].Y;
				floats[i * 3 + 2] = data[i].Z;
			}
			return FromFloats(floats);
		}

		public static Buffer ToBuffer(this Float4[] data)
		{
			var floats = new float[data.Length * 4];
			for (int i = 0; i < data.Length; i++)
			{
				floats[i * 4] = data[i].X;
				floats[i * 4 + 1] = data[i].Y;
				floats[i * 4 + 2] = data[i].Z;
				floats[i * 4 + 3] = data[i].W;
			}
			return FromFloats(floats);
		}

		static Buffer FromFloats(float[] floats)
		{
			var bytes = new byte[floats.Length * sizeof(float)];
			System.Buffer.BlockCopy(floats, 0, bytes, 0, bytes.Length);
			return new Buffer(bytes);
		}
	}
}
