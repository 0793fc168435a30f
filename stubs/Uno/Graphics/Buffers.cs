// Stand-in for the Uno engine: vertex and index buffers holding their data.
namespace Uno.Graphics
{
	public class VertexBuffer
	{
		public Buffer Data { get; private set; }

		public VertexBuffer(Buffer data, BufferUsage usage)
		{
			Data = data;
		}
	}

	public class IndexBuffer
	{
		public Buffer Data { get; private set; }

		public IndexBuffer(Buffer data, BufferUsage usage)
		{
			Data = data;
		}
	}
}
