/*
 * A mesh renderer component whose mesh is a cube generated at the origin with size argument 5.
 */
using Uno;
using Uno.Scenes;
using Uno.Content.Models;
using Uno.Content;
using Uno.Designer;

namespace Uno.Scenes.Primitives
{
	[ComponentOf("Uno.Scenes.Entity")]
	[DefaultInstance("Material", "Uno.Scenes.DefaultMaterial")]
	public class CubeRenderer : MeshRendererBase
	{
		public CubeRenderer()
		{
			_mesh = new Mesh(MeshGenerator.CreateCube(new Float3(0,0,0), 5));
		}
	}
}
