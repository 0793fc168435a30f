// Stand-in for the Uno engine: vertex and index buffers.
namespace Uno.Graphics
{
	public class VertexBuffer
	{
		public VertexBuffer(Buffer data, BufferUsage usage)
		{
		}
	}

	public class IndexBuffer
	{
		public IndexBuffer(Buffer data, BufferUsage usage)
		{
		}
	}
}
