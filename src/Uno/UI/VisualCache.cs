/*
 * Holds a texture together with the texture-coordinate offset and scale for it; all three are set
 * once in the constructor and are only read afterwards through the IVisualCache properties.
 */
using Uno.Graphics;

namespace Uno.UI
{
	public interface IVisualCache
	{
		Texture2D Texture { get; }
		Float2 TexCoordOffset { get; }
		Float2 TexCoordScale { get; }
	}

	public sealed class VisualCache : IVisualCache
	{
		readonly Texture2D _texture;
		readonly Float2 _texCoordOffset;
		readonly Float2 _texCoordScale;

		public VisualCache(Texture2D texture, Float2 texCoordOffset, Float2 texCoordScale)
		{
			_texture = texture;
			_texCoordOffset = texCoordOffset;
			_texCoordScale = texCoordScale;
		}

		public Texture2D Texture { get { return _texture; } }
		public Float2 TexCoordOffset { get { return _texCoordOffset; } }
		public Float2 TexCoordScale { get { return _texCoordScale; } }
	}
}
