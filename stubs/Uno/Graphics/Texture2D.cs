// Stand-in for the Uno engine: a 2D texture (its size and format; no pixels are kept).
namespace Uno.Graphics
{
	public class Texture2D
	{
		public Int2 Size { get; private set; }
		public Format Format { get; private set; }

		public Texture2D(Int2 size, Format format, bool mipmap)
		{
			Size = size;
			Format = format;
		}
	}
}
