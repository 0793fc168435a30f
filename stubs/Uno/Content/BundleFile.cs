// Stand-in for the Uno engine: a file shipped in the bundle, known by its name.
namespace Uno
{
	public class BundleFile
	{
		public string Name { get; private set; }

		public BundleFile(string name)
		{
			Name = name;
		}
	}
}
