// Stand-in for the Uno engine: an OpenGL shader program, known by its bundle index and its names.
namespace Uno.Runtime.Implementation.ShaderBackends.OpenGL
{
	public class GLProgram
	{
		public string[] Names { get; private set; }
		public int BundleIndex { get; internal set; }

		GLProgram(string[] names)
		{
			Names = names;
			BundleIndex = -1;
		}

		public static GLProgram Create(string vertexSource, string fragmentSource, int constCount, int attribCount, params string[] names)
		{
			return new GLProgram(names);
		}
	}
}
