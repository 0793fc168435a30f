/*
 * Draws one full-screen quad with the GL program stored at bundle index 57, which darkens the
 * current render target by multiplying it with the shader's output. Each Draw reads the G-buffer's
 * normal-depth texture and its near and far frustum corners. It also pushes the tunable properties
 * as uniforms in fixed slot order. The properties are plain backing-field pairs whose attributes
 * give designer ranges only; nothing clamps the stored values. The constructor sets defaults and
 * then builds the quad and draw call, and Draw depends on those objects existing.
 */
namespace Lorsara.CalreTec
{
    internal class AORenderer
    {
        Uno.Graphics.IndexBuffer _quadIndices;
        Uno.Graphics.VertexBuffer _quadVertices;
        Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall _draw;
        void init_DrawCalls()
        {
            // Two triangles, (0,1,2) and (2,3,0), that together cover the four corners defined on
            // the next line.
            _quadIndices = new Uno.Graphics.IndexBuffer(Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer(new ushort[]{0,1,2,2,3,0}), Uno.Graphics.BufferUsage.Immutable);
            // Corners lie in 0..1 space, and each is two floats, or 8 bytes, which is the stride
            // that Draw passes to Attrib.
            _quadVertices = new Uno.Graphics.VertexBuffer(Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer(new Uno.Float2[]{new Uno.Float2(0f,0f),new Uno.Float2(1f,0f),new Uno.Float2(1f,1f),new Uno.Float2(0f,1f)}), Uno.Graphics.BufferUsage.Immutable);
            // The draw call is bound to the program fetched by index 57, and Draw addresses that
            // program's inputs by numeric slot, so slot numbers there must match this program.
            _draw = new Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall((Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLProgram)Uno.Runtime.Implementation.Internal.BundleRegistry.Get(57));
        }
        [Uno.Designer.Color]
        Uno.Float3 _Color;
        [Uno.Designer.Color]
        public Uno.Float3 Color
        {
            [Uno.Designer.Color]
            get { return _Color; }
            [Uno.Designer.Color]
            set { _Color = value; }
        }
        [Uno.Designer.Range(0f, 10f)]
        float _Multiplier;
        [Uno.Designer.Range(0f, 10f)]
        public float Multiplier
        {
            [Uno.Designer.Range(0f, 10f)]
            get { return _Multiplier; }
            [Uno.Designer.Range(0f, 10f)]
            set { _Multiplier = value; }
        }
        [Uno.Designer.Range(0f, 100f)]
        float _Exponent;
        [Uno.Designer.Range(0f, 100f)]
        public float Exponent
        {
            [Uno.Designer.Range(0f, 100f)]
            get { return _Exponent; }
            [Uno.Designer.Range(0f, 100f)]
            set { _Exponent = value; }
        }
        [Uno.Designer.Range(0f, 0.1f)]
        float _Bias;
        [Uno.Designer.Range(0f, 0.1f)]
        public float Bias
        {
            [Uno.Designer.Range(0f, 0.1f)]
            get { return _Bias; }
            [Uno.Designer.Range(0f, 0.1f)]
            set { _Bias = value; }
        }
        [Uno.Designer.Range(0f, 1f)]
        float _Eps;
        [Uno.Designer.Range(0f, 1f)]
        public float Eps
        {
            [Uno.Designer.Range(0f, 1f)]
            get { return _Eps; }
            [Uno.Designer.Range(0f, 1f)]
            set { _Eps = value; }
        }
        [Uno.Designer.Range(0f, 20f)]
        float _Radius;
        [Uno.Designer.Range(0f, 20f)]
        public float Radius
        {
            [Uno.Designer.Range(0f, 20f)]
            get { return _Radius; }
            [Uno.Designer.Range(0f, 20f)]
            set { _Radius = value; }
        }
        [Uno.Designer.Range(0f, 2f)]
        float _MaxScreenRadius;
        [Uno.Designer.Range(0f, 2f)]
        public float MaxScreenRadius
        {
            [Uno.Designer.Range(0f, 2f)]
            get { return _MaxScreenRadius; }
            [Uno.Designer.Range(0f, 2f)]
            set { _MaxScreenRadius = value; }
        }
        public void Draw(GBuffer buffer)
        {
            // A source factor of Zero and a destination factor of SrcColor give destination times
            // source. For example, a target value of 0.8 under a shader output of 0.5 becomes 0.4,
            // so the pass only darkens.
            _draw.BlendEnabled = true;
            _draw.BlendSrcRgb = Uno.Graphics.BlendOperand.Zero;
            _draw.BlendSrcAlpha = Uno.Graphics.BlendOperand.Zero;
            _draw.BlendDstRgb = Uno.Graphics.BlendOperand.SrcColor;
            _draw.BlendDstAlpha = Uno.Graphics.BlendOperand.SrcColor;
            // With depth testing, depth writes and alpha writes switched off, only the target's
            // RGB changes and the quad is never rejected by depth.
            _draw.DepthTestEnabled = false;
            _draw.WriteAlpha = false;
            _draw.WriteDepth = false;
            _draw.LineWidth = 1f;
            _draw.Use();
            // Slot 0 is the quad corner: a Float2 at stride 8 and offset 0.
            _draw.Attrib(
                0,
                Uno.Graphics.VertexAttributeType.Float2,
                _quadVertices,
                8,
                0);
            // Viewport size in pixels, taken fresh on every draw so that resizes are picked up.
            _draw.Uniform(
                1,
                new Uno.Float2(Uno.Scenes.Context.Viewport.Size.X, Uno.Scenes.Context.Viewport.Size.Y));
            // The near and far corners at slots 2 and 3 come from the same G-buffer that supplies
            // the texture sampled at slot 11.
            _draw.Uniform(
                2,
                buffer.NormalDepth.NearCorners);
            _draw.Uniform(
                3,
                buffer.NormalDepth.FarCorners);
            _draw.Uniform(
                4,
                this.Radius);
            _draw.Uniform(
                5,
                this.MaxScreenRadius);
            // The first component is fixed at 1, and the second is the viewport size's Ratio
            // value.
            _draw.Uniform(
                6,
                new Uno.Float2(1f, Uno.Scenes.Context.Viewport.Size.Ratio));
            _draw.Uniform(
                7,
                this.Bias);
            _draw.Uniform(
                8,
                this.Eps);
            _draw.Uniform(
                9,
                this.Multiplier);
            _draw.Uniform(
                10,
                this.Exponent);
            // Slot 11 samples the G-buffer's packed normal-depth texture.
            _draw.Sampler(
                11,
                buffer.NormalDepth.Texture);
            // Six ushort indices, which is both triangles of the quad.
            _draw.Draw(
                6,
                Uno.Graphics.IndexType.UShort,
                _quadIndices);
        }
        public AORenderer()
        {
            Color = new Uno.Float3(0.4f);
            Multiplier = 1.65f;
            Exponent = 18f;
            Bias = 0.01f;
            Eps = 100f;
            Radius = 12f;
            MaxScreenRadius = 0.1f;
            // Runs after the defaults are set, and must run before Draw, because _draw and the
            // buffers stay null until it does.
            init_DrawCalls();
        }
    }
}
