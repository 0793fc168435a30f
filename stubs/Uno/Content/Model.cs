// Stand-in for the Uno engine: a model read from PSG data; its bytes are kept undecoded as one drawable mesh.
namespace Uno.Content.Models
{
	public class ModelMesh
	{
		public Buffer VertexData { get; private set; }

		public ModelMesh(Buffer vertexData)
		{
			VertexData = vertexData;
		}
	}

	public class Model
	{
		readonly ModelMesh[] _drawables;

		Model(ModelMesh[] drawables)
		{
			_drawables = drawables;
		}

		public static Model CreateFromPsg(Buffer data)
		{
			return new Model(new[] { new ModelMesh(data) });
		}

		public ModelMesh GetDrawable(int index)
		{
			return _drawables[index];
		}
	}
}
