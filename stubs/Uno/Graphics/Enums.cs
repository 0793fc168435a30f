// Stand-in for the Uno engine: the Uno.Graphics enumerations, with the spellings the callers use.
namespace Uno.Graphics
{
	public enum Format
	{
		RGBA8888,
		RGBA,
		Intensity
	}

	[System.Flags]
	public enum FramebufferFlags
	{
		None = 0,
		DepthBuffer = 1
	}

	public enum BufferUsage
	{
		None,
		Immutable
	}

	public enum VertexAttributeType
	{
		Float2,
		Float3,
		Float4
	}

	public enum IndexType
	{
		UShort
	}

	public enum BlendOperand
	{
		Zero,
		One,
		SrcColor,
		SourceColor = SrcColor,
		DstColor,
		SrcAlpha,
		InvSrcAlpha,
		OneMinusSourceAlpha = InvSrcAlpha
	}

	public enum PolygonFace
	{
		None,
		Front
	}

	public enum TextureAddressMode
	{
		Clamp,
		Wrap
	}

	public enum TextureFilter
	{
		Linear,
		Nearest
	}
}
