// Stand-in for the Uno engine: a render target with a colour buffer of its size.
namespace Uno.Graphics
{
	public class Framebuffer
	{
		public Int2 Size { get; private set; }
		public Texture2D ColorBuffer { get; private set; }

		public Framebuffer(Int2 size, Format format, FramebufferFlags flags)
		{
			Size = size;
			ColorBuffer = new Texture2D(size, format, false);
		}

		public void Dispose()
		{
		}
	}
}
