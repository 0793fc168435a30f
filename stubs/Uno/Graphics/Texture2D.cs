// Stand-in for the Uno engine: a 2D texture (its size, format and the last pixels uploaded to it).
namespace Uno.Graphics
{
	public class Texture2D
	{
		public Int2 Size { get; private set; }
		public Format Format { get; private set; }
		public Buffer Data { get; private set; }

		public Texture2D(Int2 size, Format format, bool mipmap)
		{
			Size = size;
			Format = format;
		}

		public void Update(Buffer data)
		{
			Data = data;
		}

		public void Dispose()
		{
		}
	}
}
