// Stand-in for the Uno engine: how a texture is sampled.
namespace Uno.Graphics
{
	public struct SamplerState
	{
		public static readonly SamplerState LinearClamp = new SamplerState(TextureFilter.Linear, TextureFilter.Linear, TextureAddressMode.Clamp);
		public static readonly SamplerState NearestClamp = new SamplerState(TextureFilter.Nearest, TextureFilter.Nearest, TextureAddressMode.Clamp);

		public SamplerState(TextureFilter minFilter, TextureFilter magFilter, TextureAddressMode addressMode)
		{
		}
	}
}
