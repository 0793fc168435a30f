// Stand-in for the Uno engine: a block of bytes, or a read-only window onto another one.
namespace Uno
{
	public class Buffer
	{
		readonly byte[] _data;
		readonly int _offset;

		public int SizeInBytes { get; private set; }

		public Buffer(byte[] data)
		{
			_data = data;
			SizeInBytes = data.Length;
		}

		Buffer(byte[] data, int offset, int sizeInBytes)
		{
			_data = data;
			_offset = offset;
			SizeInBytes = sizeInBytes;
		}

		public Buffer CreateReadOnlySubBuffer(int offset, int sizeInBytes)
		{
			if (offset < 0 || sizeInBytes < 0 || offset + sizeInBytes > SizeInBytes)
				throw new System.ArgumentOutOfRangeException();
			return new Buffer(_data, _offset + offset, sizeInBytes);
		}
	}
}
