namespace Lorsara.CalreTec
{
    internal class BilateralBlur
    {
        Uno.Graphics.IndexBuffer Draw_VertexData_1dd1908_2_5_2;
        Uno.Graphics.VertexBuffer Draw_VertexData_1dd1908_2_5_3;
        Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall _draw_1dd1908;
        void init_DrawCalls()
        {
            Draw_VertexData_1dd1908_2_5_2 = new Uno.Graphics.IndexBuffer(Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer(new ushort[]{0,1,2,2,3,0}), Uno.Graphics.BufferUsage.Immutable);
            Draw_VertexData_1dd1908_2_5_3 = new Uno.Graphics.VertexBuffer(Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer(new Uno.Float2[]{new Uno.Float2(0f,0f),new Uno.Float2(1f,0f),new Uno.Float2(1f,1f),new Uno.Float2(0f,1f)}), Uno.Graphics.BufferUsage.Immutable);
            _draw_1dd1908 = new Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall((Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLProgram)Uno.Runtime.Implementation.Internal.BundleRegistry.Get(58));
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
        Uno.Float2 _Direction;
        public Uno.Float2 Direction
        {
            get { return _Direction; }
            set { _Direction = value; }
        }
        public void Draw(GBuffer buffer, Uno.Graphics.Texture2D input)
        {
            var viewport = Uno.Scenes.Context.Viewport.Size;
            var inputTexture = input;
            var normalDepthTexture = buffer.NormalDepth.Texture;
            var depthEffect = this.DepthEffect;
            var normalEffect = this.NormalEffect;
            var near = buffer.NormalDepth.Near;
            var far = buffer.NormalDepth.Far;
            _draw_1dd1908.LineWidth = 1f;
            _draw_1dd1908.Use();
            _draw_1dd1908.Attrib(
                (int)0,
                Uno.Graphics.VertexAttributeType.Float2,
                Draw_VertexData_1dd1908_2_5_3,
                8,
                0);
            _draw_1dd1908.Uniform(
                (int)1,
                this.Direction * (new Uno.Float2(1f) / new Uno.Float2(viewport.X, viewport.Y)) * -3f);
            _draw_1dd1908.Uniform(
                (int)2,
                this.Direction * (new Uno.Float2(1f) / new Uno.Float2(viewport.X, viewport.Y)) * -2f);
            _draw_1dd1908.Uniform(
                (int)3,
                this.Direction * (new Uno.Float2(1f) / new Uno.Float2(viewport.X, viewport.Y)) * -1f);
            _draw_1dd1908.Uniform(
                (int)4,
                this.Direction * (new Uno.Float2(1f) / new Uno.Float2(viewport.X, viewport.Y)));
            _draw_1dd1908.Uniform(
                (int)5,
                this.Direction * (new Uno.Float2(1f) / new Uno.Float2(viewport.X, viewport.Y)) * 2f);
            _draw_1dd1908.Uniform(
                (int)6,
                this.Direction * (new Uno.Float2(1f) / new Uno.Float2(viewport.X, viewport.Y)) * 3f);
            _draw_1dd1908.Uniform(
                (int)7,
                near);
            _draw_1dd1908.Uniform(
                (int)8,
                far);
            _draw_1dd1908.Uniform(
                (int)9,
                depthEffect);
            _draw_1dd1908.Uniform(
                (int)10,
                normalEffect);
            _draw_1dd1908.Sampler(
                (int)11,
                inputTexture);
            _draw_1dd1908.Sampler(
                (int)12,
                normalDepthTexture);
            _draw_1dd1908.Draw(
                (int)6,
                Uno.Graphics.IndexType.UShort,
                Draw_VertexData_1dd1908_2_5_2);
        }
        public BilateralBlur()
        {
            init_DrawCalls();
        }
    }
}
