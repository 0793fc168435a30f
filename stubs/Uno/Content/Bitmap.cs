// Stand-in for the Uno engine: a bitmap image of a size and format.
namespace Uno.Content.Images
{
	public class Bitmap
	{
		public Int2 Size { get; private set; }
		public Uno.Graphics.Format Format { get; private set; }
		public Buffer Data { get; private set; }

		public Bitmap(Int2 size, Uno.Graphics.Format format, Buffer data)
		{
			Size = size;
			Format = format;
			Data = data;
		}
	}
}
