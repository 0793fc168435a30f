/*
 * Designer-facing half of the post-processing node: it declares the tunable properties and their
 * backing fields, loads textures from the bundle registry, and builds one quad and one GL draw
 * call per effect. The constructor runs Init before DrawCalls, and Init must come before any write
 * to Index because the Index setter reads textures.Length. Every backing field starts at zero, so
 * until values are set, the distortion, the image overlay and the colour overlay are all skipped
 * in OnDraw.
 */
using Uno;
using Uno.Graphics;
using Uno.Scenes;
using Uno.Designer;
using Uno.Runtime.Implementation.Internal;

namespace Zenladex
{
	public partial class Postproc: Node {
		/// <summary>
		/// Used with alpha 1 as the clear colour of the offscreen target when post-processing is
		/// enabled.
		/// </summary>
		[Color]
		public Float3 ClearColor
			{
				[Color]
				get { return _ClearColor; }
				[Color]
				set { _ClearColor = value; }
			}

		/// <summary>
		/// Integer backing for Index; OnDraw uses it directly to pick the overlay texture.
		/// </summary>
		int index = 0;
		[Group("Image overlay")]
		public float Index 
		{
			get{ return index; }
			// Values are clamped to the texture range and then truncated, so with the single
			// loaded texture any value, e.g. 2.7 or -1, stores 0.
			[Group("Image overlay")]
			set{ index = (int)Math.Clamp(value, 0, textures.Length-1); }
		}
		
		/// <summary>
		/// The image overlay is drawn only while Alpha exceeds 0.01.
		/// </summary>
		[Group("Image overlay"), DesignerName("Image alpha"), Range(0.0f, 1.0f)]
		public float Alpha { [Group("Image overlay"), DesignerName("Image alpha"), Range(0.0f, 1.0f)]get{return _Alpha;} [Group("Image overlay"), DesignerName("Image alpha"), Range(0.0f, 1.0f)]set {_Alpha = value;} }
		[Group("Image overlay"), DesignerName("Image flicker")]
		public float Flicker { [Group("Image overlay"), DesignerName("Image flicker")]get{return _Flicker;} [Group("Image overlay"), DesignerName("Image flicker")]set {_Flicker = value;} }
		
		/// <summary>
		/// Kept as a float, and OnDraw treats only exactly 1 as on.
		/// </summary>
		[DesignerName("Enable postproc")]
		public float postProc { [DesignerName("Enable postproc")]get{return _postProc;}  [DesignerName("Enable postproc")]set {_postProc = value;} }
		
		[DesignerName("Scanline Alpha"), Range(0.0f, 1.0f)]
		public float ScanAlpha { [DesignerName("Scanline Alpha"), Range(0.0f, 1.0f)]get{return _ScanAlpha;} [DesignerName("Scanline Alpha"), Range(0.0f, 1.0f)]set {_ScanAlpha = value;} }
		
		/// <summary>
		/// RGBDist and RGBAngle only have setters, which store into _RGBDist and _RGBAngle.
		/// </summary>
		[Group("RGB Distort"), DesignerName("Distance"), Range(0, 0.2f)]
		public float RGBDist { [Group("RGB Distort"), DesignerName("Distance"), Range(0, 0.2f)]set {_RGBDist = value;} }
		
		[Group("RGB Distort"), DesignerName("Angle"), Range(0, 6.28f)]
		public float RGBAngle { [Group("RGB Distort"), DesignerName("Angle"), Range(0, 6.28f)]set {_RGBAngle = value;} }
		
		/// <summary>
		/// The four Sin Distort values feed uniforms 1 to 5 of the distortion draw call.
		/// </summary>
		[Group("Sin Distort"), DesignerName("Amplitude"), Range(0.0f, 1.0f)]
		public float SinAmp { [Group("Sin Distort"), DesignerName("Amplitude"), Range(0.0f, 1.0f)]get{return _SinAmp;} [Group("Sin Distort"), DesignerName("Amplitude"), Range(0.0f, 1.0f)]set {_SinAmp = value;} }
		[Group("Sin Distort"), DesignerName("Frequence"), Range(0.0f, 10.0f)]
		public float SinFreq { [Group("Sin Distort"), DesignerName("Frequence"), Range(0.0f, 10.0f)]get{return _SinFreq;} [Group("Sin Distort"), DesignerName("Frequence"), Range(0.0f, 10.0f)]set {_SinFreq = value;} }
		[Group("Sin Distort"), DesignerName("Noise"), Range(0.0f, 50.0f)]
		public float SinNoise { [Group("Sin Distort"), DesignerName("Noise"), Range(0.0f, 50.0f)]get{return _SinNoise;} [Group("Sin Distort"), DesignerName("Noise"), Range(0.0f, 50.0f)]set {_SinNoise = value;} }
		[Group("Sin Distort"), DesignerName("Roll speed"), Range(-5.0f, 5.0f)]
		public float SinRoll { [Group("Sin Distort"), DesignerName("Roll speed"), Range(-5.0f, 5.0f)]get{return _SinRoll;} [Group("Sin Distort"), DesignerName("Roll speed"), Range(-5.0f, 5.0f)]set {_SinRoll = value;} }
		
		/// <summary>
		/// The W component is both the overlay's switch and its base alpha: 0 or less skips the
		/// colour overlay.
		/// </summary>
		[Group("First overlay"), DesignerName("Color"), Color]
		public Float4 OverlayColor {[Group("First overlay"), DesignerName("Color"), Color]get{return _OverlayColor;} [Group("First overlay"), DesignerName("Color"), Color]set{ _OverlayColor = value; }}
		[Group("First overlay"), DesignerName("Flicker"), Color]
		public float OverlayFlicker {[Group("First overlay"), DesignerName("Flicker"), Color]get{return _OverlayFlicker;} [Group("First overlay"), DesignerName("Flicker"), Color]set{ _OverlayFlicker = value; }}
		
		/// <summary>
		/// Textures are loaded before the draw calls are built.
		/// </summary>
		public Postproc () {
			Init();
			DrawCalls();
		}

		void Init()
		{
			// Only one texture is loaded, so the Index clamp range is 0 to 0; the as cast leaves
			// the entry null if the registry item is not a Texture2D.
			textures = new Texture2D[] {
				Uno.Runtime.Implementation.Internal.BundleRegistry.Get(4) as Texture2D,
			};

			vignette = Uno.Runtime.Implementation.Internal.BundleRegistry.Get(3) as Texture2D;
			scanlines = Uno.Runtime.Implementation.Internal.BundleRegistry.Get(2) as Texture2D;
		}
		
		/// <summary>
		/// These backing fields mirror the designer attributes of their properties.
		/// </summary>
		[DesignerName("Enable postproc")] float _postProc;

		[Color] Float3 _ClearColor;

		[Group("Image overlay"), DesignerName("Image alpha"), Range(0.0f, 1.0f)] float _Alpha;
		[Group("Image overlay"), DesignerName("Image flicker")] float _Flicker;
		
		[DesignerName("Scanline Alpha"), Range(0.0f, 1.0f)] float _ScanAlpha;
		
		[Group("RGB Distort"), DesignerName("Distance"), Range(0, 0.2f)] float _RGBDist;
		[Group("RGB Distort"), DesignerName("Angle"), Range(0, 6.28f)] float _RGBAngle;
		
		[Group("Sin Distort"), DesignerName("Amplitude"), Range(0.0f, 1.0f)] float _SinAmp;
		[Group("Sin Distort"), DesignerName("Frequence"), Range(0.0f, 10.0f)] float _SinFreq;
		[Group("Sin Distort"), DesignerName("Noise"), Range(0.0f, 50.0f)] float _SinNoise;
		[Group("Sin Distort"), DesignerName("Roll speed"), Range(-5.0f, 5.0f)] float _SinRoll;
		
		[Group("First overlay"), DesignerName("Color"), Color] Float4 _OverlayColor;
		[Group("First overlay"), DesignerName("Flicker"), Color] float  _OverlayFlicker;

		/// <summary>
		/// Each effect owns its own quad buffers and draw call, although all the quads share the
		/// same data.
		/// </summary>
		IndexBuffer _distortionIndices;
		VertexBuffer _distortionVertices;
		IndexBuffer _imageOverlayIndices;
		VertexBuffer _imageOverlayVertices;
		IndexBuffer _colorOverlayIndices;
		VertexBuffer _colorOverlayVertices;
		IndexBuffer _scanlinesIndices;
		VertexBuffer _scanlinesVertices;
		IndexBuffer _vignetteIndices;
		VertexBuffer _vignetteVertices;
		Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall _drawDistortion;
		Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall _drawImageOverlay;
		Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall _drawColorOverlay;
		Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall _drawScanlines;
		Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall _drawVignette;

		void DrawCalls()
		{
			// Unit square corners as Float2, eight bytes each, matching the stride of 8 passed to
			// Attrib.
			var c = new Float2[] {
				new Float2(0.0f, 0.0f),
				new Float2(1.0f, 0.0f),
				new Float2(1.0f, 1.0f),
				new Float2(0.0f, 1.0f)
			};
			// Two triangles, 0-1-2 and 2-3-0, giving the six indices that each Draw call uses.
			var o = new ushort[]{
				0, 1, 2,
				2, 3, 0
			};

			// Each buffer gets its own ToBuffer call on the shared arrays.
			_distortionIndices = new IndexBuffer(o.ToBuffer(), BufferUsage.None);
			_distortionVertices = new VertexBuffer(c.ToBuffer(), BufferUsage.None);
			_imageOverlayIndices = new IndexBuffer(o.ToBuffer(), BufferUsage.None);
			_imageOverlayVertices = new VertexBuffer(c.ToBuffer(), BufferUsage.None);
			_colorOverlayIndices = new IndexBuffer(o.ToBuffer(), BufferUsage.None);
			_colorOverlayVertices = new VertexBuffer(c.ToBuffer(), BufferUsage.None);
			_scanlinesIndices = new IndexBuffer(o.ToBuffer(), BufferUsage.None);
			_scanlinesVertices = new VertexBuffer(c.ToBuffer(), BufferUsage.None);
			_vignetteIndices = new IndexBuffer(o.ToBuffer(), BufferUsage.None);
			_vignetteVertices = new VertexBuffer(c.ToBuffer(), BufferUsage.None);
			// Each draw call wraps a program fetched from the bundle registry by index, and the as
			// cast gives null if the entry is not a GLProgram.
			_drawDistortion = new Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall(Uno.Runtime.Implementation.Internal.BundleRegistry.Get(72) as Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLProgram);
			_drawImageOverlay = new Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall(Uno.Runtime.Implementation.Internal.BundleRegistry.Get(73) as Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLProgram);
			_drawColorOverlay = new Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall(Uno.Runtime.Implementation.Internal.BundleRegistry.Get(74) as Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLProgram);
			_drawScanlines = new Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall(Uno.Runtime.Implementation.Internal.BundleRegistry.Get(75) as Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLProgram);
			_drawVignette = new Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall(Uno.Runtime.Implementation.Internal.BundleRegistry.Get(76) as Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLProgram);
		}
	}
}
