// Stand-in for the Uno engine: meshes, the cube generator, materials and the mesh renderers that draw under the current pass.
using Uno.Content.Models;
using Uno.Graphics;
using Uno.Runtime.Implementation.Internal;

namespace Uno.Scenes
{
	public class Mesh
	{
		public ModelMesh Drawable { get; private set; }
		public VertexBuffer Positions { get; private set; }

		// Positions are Float3 (12 bytes) per vertex, three vertices per triangle.
		public int VertexCount
		{
			get { return Drawable.VertexData.SizeInBytes / 12; }
		}

		public Mesh(ModelMesh drawable)
		{
			Drawable = drawable;
			Positions = new VertexBuffer(drawable.VertexData, BufferUsage.Immutable);
		}
	}

	public static class MeshGenerator
	{
		static readonly int[] _cubeFaces = {
			0, 2, 1, 0, 3, 2, 4, 5, 6, 4, 6, 7, 0, 1, 5, 0, 5, 4,
			3, 6, 2, 3, 7, 6, 0, 4, 7, 0, 7, 3, 1, 2, 6, 1, 6, 5 };

		public static ModelMesh CreateCube(Float3 center, float size)
		{
			var h = size / 2;
			var vertices = new Float3[_cubeFaces.Length];
			for (int i = 0; i < _cubeFaces.Length; i++)
			{
				var c = _cubeFaces[i];
				vertices[i] = center + new Float3((c & 1) != ((c >> 1) & 1) ? h : -h, (c & 2) != 0 ? h : -h, (c & 4) != 0 ? h : -h);
			}
			return new ModelMesh(vertices.ToBuffer());
		}
	}

	public abstract class Material
	{
	}

	public class DefaultMaterial : Material
	{
		public Float3 DiffuseColor { get; set; }
		public Float3 SpecularColor { get; set; }
		public bool IsEmissive { get; set; }
		public Float3 EmissiveColor { get; set; }

		public DefaultMaterial()
		{
			DiffuseColor = new Float3(1);
		}
	}

	public abstract class MeshRendererBase : Component
	{
		static readonly DefaultMaterial _defaultMaterial = new DefaultMaterial();

		protected Mesh _mesh;

		public Material Material { get; set; }

		// Without a material of its own, a renderer uses the nearest parent entity's.
		Material ActualMaterial
		{
			get
			{
				for (var e = Entity; e != null; e = e.ParentEntity)
				{
					Material found = null;
					e.Components.Each<MeshRendererBase>(delegate(MeshRendererBase r) { if (found == null) found = r.Material; });
					if (found != null)
						return found;
				}
				return _defaultMaterial;
			}
		}

		public void Draw()
		{
			var pass = Context.Pass;
			if (_mesh == null || pass == null)
				return;
			var transform = Entity.FindTransform();
			pass.Draw(_mesh, Material ?? ActualMaterial, transform != null ? transform.World : Float4x4.Identity);
		}
	}

	public class MeshRenderer : MeshRendererBase
	{
		public Mesh Mesh
		{
			get { return _mesh; }
			set { _mesh = value; }
		}
	}
}
