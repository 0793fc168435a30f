// Stand-in for the Uno engine: a font face loaded from the bundle, known by its file name.
namespace Uno.Content.Fonts
{
	public class FontFace
	{
		public string Name { get; private set; }

		public FontFace(string name)
		{
			Name = name;
		}
	}
}
