/*
 * Runs one directional pass of a blur over an input texture that also reads the G-buffer's
 * normal-depth data and frustum corners, drawn as a full-screen quad with the program at bundle
 * index 58. Draw turns Direction into six texture-space sample offsets at -3, -2, -1, 1, 2 and 3
 * pixel steps; zero is skipped. It passes those offsets with DepthEffect and NormalEffect as
 * weights. The caller chooses the axis by setting Direction before each Draw.
 */
namespace Lorsara.CalreTec
{
    internal class BilateralBlur
    {
        Uno.Graphics.IndexBuffer _quadIndices;
        Uno.Graphics.VertexBuffer _quadVertices;
        Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall _draw;
        void init_DrawCalls()
        {
            // Same two-triangle unit quad as in AORenderer, with 8-byte Float2 corners.
            _quadIndices = new Uno.Graphics.IndexBuffer(Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer(new ushort[]{0,1,2,2,3,0}), Uno.Graphics.BufferUsage.Immutable);
            _quadVertices = new Uno.Graphics.VertexBuffer(Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer(new Uno.Float2[]{new Uno.Float2(0f,0f),new Uno.Float2(1f,0f),new Uno.Float2(1f,1f),new Uno.Float2(0f,1f)}), Uno.Graphics.BufferUsage.Immutable);
            // Slot numbers used in Draw must match the program stored at index 58.
            _draw = new Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall((Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLProgram)Uno.Runtime.Implementation.Internal.BundleRegistry.Get(58));
        }
        [Uno.Designer.Range(0f, 10f)]
        float _NormalEffect;
        [Uno.Designer.Range(0f, 10f)]
        public float NormalEffect
        {
            [Uno.Designer.Range(0f, 10f)]
            get { return _NormalEffect; }
            [Uno.Designer.Range(0f, 10f)]
            set { _NormalEffect = value; }
        }
        [Uno.Designer.Range(0f, 10f)]
        float _DepthEffect;
        [Uno.Designer.Range(0f, 10f)]
        public float DepthEffect
        {
            [Uno.Designer.Range(0f, 10f)]
            get { return _DepthEffect; }
            [Uno.Designer.Range(0f, 10f)]
            set { _DepthEffect = value; }
        }
        /// <summary>
        /// No default is assigned, so Direction starts at (0,0), and all six offsets then collapse
        /// to zero until a caller sets it.
        /// </summary>
        Uno.Float2 _Direction;
        public Uno.Float2 Direction
        {
            get { return _Direction; }
            set { _Direction = value; }
        }
        public void Draw(GBuffer buffer, Uno.Graphics.Texture2D input)
        {
            // Read once, and used to convert one pixel into texture-space units for every offset.
            var viewport = Uno.Scenes.Context.Viewport.Size;
            // Unlike AORenderer, Draw sets no blend or depth state here, so the draw call's own
            // current settings apply.
            _draw.LineWidth = 1f;
            _draw.Use();
            _draw.Attrib(
                0,
                Uno.Graphics.VertexAttributeType.Float2,
                _quadVertices,
                8,
                0);
            // Offsets are Direction divided by the viewport size, times the step. For example,
            // Direction (1,0) at a width of 1280 gives one step of (1/1280, 0), so slot 1 gets
            // (-3/1280, 0), about (-0.00234, 0).
            _draw.Uniform(
                1,
                this.Direction * (new Uno.Float2(1f) / new Uno.Float2(viewport.X, viewport.Y)) * -3f);
            _draw.Uniform(
                2,
                this.Direction * (new Uno.Float2(1f) / new Uno.Float2(viewport.X, viewport.Y)) * -2f);
            _draw.Uniform(
                3,
                this.Direction * (new Uno.Float2(1f) / new Uno.Float2(viewport.X, viewport.Y)) * -1f);
            // The +1 step has no multiplier, and no slot carries a zero offset.
            _draw.Uniform(
                4,
                this.Direction * (new Uno.Float2(1f) / new Uno.Float2(viewport.X, viewport.Y)));
            _draw.Uniform(
                5,
                this.Direction * (new Uno.Float2(1f) / new Uno.Float2(viewport.X, viewport.Y)) * 2f);
            _draw.Uniform(
                6,
                this.Direction * (new Uno.Float2(1f) / new Uno.Float2(viewport.X, viewport.Y)) * 3f);
            // The near and far corners at slots 7 and 8 come from the same G-buffer whose texture
            // is bound at slot 12.
            _draw.Uniform(
                7,
                buffer.NormalDepth.NearCorners);
            _draw.Uniform(
                8,
                buffer.NormalDepth.FarCorners);
            // Weights for depth and normal differences. Both start at 0, because the constructor
            // assigns no defaults.
            _draw.Uniform(
                9,
                this.DepthEffect);
            _draw.Uniform(
                10,
                this.NormalEffect);
            // The texture being blurred is bound at slot 11, and the G-buffer's normal-depth
            // texture at slot 12; swapping the two would blur the wrong data.
            _draw.Sampler(
                11,
                input);
            _draw.Sampler(
                12,
                buffer.NormalDepth.Texture);
            _draw.Draw(
                6,
                Uno.Graphics.IndexType.UShort,
                _quadIndices);
        }
        public BilateralBlur()
        {
            // Only builds the quad and draw call; every property keeps its zero default.
            init_DrawCalls();
        }
    }
}
