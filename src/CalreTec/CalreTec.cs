/*
 * Deferred shading for the node's children. Each frame it renders them twice into a G-buffer,
 * builds an ambient term from ambient occlusion (optionally smoothed by a two-pass bilateral
 * blur), multiplies that by the diffuse buffer, adds lights and an optional emissive glow, then
 * hands the image to a blitter that can feed a repeated depth-of-field blur. Most public
 * properties forward straight into the owned renderers, so a change applies on the next draw.
 * OnDraw fixes the order of steps, and it releases every pooled framebuffer it locks before the
 * G-buffer's EndFrame calls. Small helper draw calls, each a unit quad with its own shader
 * program, are built once by init_DrawCalls.
 */
using Uno;
using Uno.Scenes;
using Uno.Graphics;
using Uno.Designer;

namespace Lorsara.CalreTec
{
	/// <summary>
	/// Deriving from Node lets base.OnDraw draw the children, and DrawScene reuses that to render
	/// the same children into several targets per frame.
	/// </summary>
	public class CalreTec: Node
	{
		readonly GBuffer _gBuffer;
		readonly AORenderer _ao;
		readonly BilateralBlur _aoBlur;
		EmissivePass _emissivePass;
		readonly LightRenderer _lightRenderer;
		readonly ShadowMapLightRenderer _shadowRenderer;
		readonly EnvironmentLightRenderer _envRenderer;
		readonly ResultBlitter _blitter;

		readonly Frustum _cam;

		public CalreTec ()
		{
			_ao = new AORenderer ();
			_aoBlur = new BilateralBlur ();
			_emissivePass = new EmissivePass ();
			// Must exist before the renderers on the next lines, because each of them receives
			// this same G-buffer instance.
			_gBuffer = new GBuffer ();
			_lightRenderer = new LightRenderer (_gBuffer);
			// DrawScene is handed over as a callback so the shadow renderer can redraw the
			// children itself.
			_shadowRenderer = new ShadowMapLightRenderer (_gBuffer, DrawScene);
			_envRenderer = new EnvironmentLightRenderer (_gBuffer);
			_blitter = new ResultBlitter (_gBuffer);

			// Defaults go through the property setters, so most of them reach the owned renderers
			// at once. DOFEnabled and GEnabled are not set here and stay false.
			Enabled = true;

			AOEnabled = true;
			AOMultiplier = 5f;
			AOExponent = 2f;
			AORadius = 10f;
			AOBias = 0.001f;
			AOEps = 10f;

			BBEnabled = true;
			BBNormalEffect = 30f;
			BBDepthEffect = 1f;

			AOMaxScreenRadius = 0.24f;

			DOFPasses = 5;

			Supersampling = true;

			DOFFocusRange = 500f;

			LEnabled = true;
			LShadows = true;

			// Private camera that RenderLights copies the active camera's frustum settings and
			// transform into. It needs its own Entity with a Transform so that RenderLights can
			// position it and push that entity as the camera.
			_cam = new Frustum (1f, 1f, 1f, 1000000f);
			var e = new Entity ();
			e.Components.Add (new Transform ());
			e.Components.Add (_cam);

			// Builds the helper draw calls. It must run before the first OnDraw, since every
			// helper method uses them.
			init_DrawCalls ();
		}

		/*
     Usage.

     Put a CalreTec above some solid entities. For example:

        <Scene.Children>
          <CalreTec />
          <Entity Transform.Position="0,2,8">
            <Grid Height="512" Width="512" Divisions="17,17" />
          </Entity>

          <Entity Transform.AbsolutePosition="10,20,6">
            <Sphere Radius="3" />
            <PointLight Color="100,200,0" MaxRange="100" />
          </Entity>

          <Entity Transform.AbsolutePosition="-10,20,6">
            <Sphere Radius="3" />
            <PointLight Color="0,200,100" MaxRange="100" />
          </Entity>

          <Entity Transform.AbsolutePosition="12,10,-6">
            <Rectangle Size="7,7" />
            <GlossyMaterial Color="1" Specular="1" SpecularExponent="20"/>
          </Entity>

          <Entity Transform.AbsolutePosition="0,16,18">
            <Rectangle Size="10,10" />
            <EmissiveMaterial Color="8" Shading="flat" />
          </Entity>
        </Scene.Children>

     Other stuff is optional, see the properties below.
     */

		public bool Enabled { get; set; }

		// props

		[Group ("Environment")]
		[DesignerName ("Ambient Color")]
		[Color]
		public Float3 AOColor {
			// OnDraw reads this as the clear colour of the ambient target, so with AO off the
			// ambient term is this flat colour.
			get { return _ao.Color; }
			set { _ao.Color = value; }
		}

		[Group ("Direct lights")]
		[DesignerName ("Enabled")]
		bool _LEnabled;

		public bool LEnabled {
			get { return _LEnabled; }
			set { _LEnabled = value; }
		}

		[Group ("Direct lights")]
		[DesignerName ("Cast shadows")]
		bool _LShadows;

		public bool LShadows {
			get { return _LShadows; }
			set { _LShadows = value; }
		}

		[Group("Ambient occlusion")]
		[DesignerName ("Enabled")]
		bool _AOEnabled;
		public bool AOEnabled
		{
			get { return _AOEnabled; }
			set { _AOEnabled = value; }
		}

		/// <summary>
		/// Write-only: the value lives only in the AO renderer.
		/// </summary>
		[Group("Ambient occlusion")]
		[DesignerName ("Darkness")]
		[Range(0f, 10f)]
		public float AOMultiplier
		{
			set { _ao.Multiplier = value; }
		}

		[Group("Ambient occlusion")]
		[DesignerName ("Contrast")]
		[Range(0f, 20f)]
		public float AOExponent
		{
			set { _ao.Exponent = value; }
		}

		[Group("Ambient occlusion")]
		[DesignerName ("Radius")]
		[Range(0f, 20f)]
		public float AORadius
		{
			set { _ao.Radius = value; }
		}

		[Group("Ambient occlusion (tweaking)")]
		[DesignerName ("Hide tesselation")]
		[Range(0f, 0.1f)]
		public float AOBias
		{
			set { _ao.Bias = value; }
		}

		[Group("Ambient occlusion (tweaking)")]
		[DesignerName ("Scary epsilon")]
		[Range(0f, 100f)]
		public float AOEps
		{
			set { _ao.Eps = value; }
		}

		[Group ("Ambient occlusion (bilateral blur)")]
		[DesignerName ("Enabled")]
		bool _BBEnabled;

		public bool BBEnabled {
			get { return _BBEnabled; }
			set { _BBEnabled = value; }
		}

		[Group ("Ambient occlusion (bilateral blur)")]
		[DesignerName ("Normal discr.")]
		[Range(0f, 30f)]
		public float BBNormalEffect
		{
			set { _aoBlur.NormalEffect = value; }
		}

		[Group ("Ambient occlusion (bilateral blur)")]
		[DesignerName ("Depth discr.")]
		[Range(0f, 3f)]
		public float BBDepthEffect
		{
			set { _aoBlur.DepthEffect = value; }
		}

		[Group("Performance")]
		[DesignerName ("Max AO radius")]
		[Range(0f, 2f)]
		public float AOMaxScreenRadius
		{
			set { _ao.MaxScreenRadius = value; }
		}

		[Group ("Performance")]
		[DesignerName ("Blur passes")]
		[Range (0f, 10f)]
		int _DOFPasses;
		public int DOFPasses {
			get { return _DOFPasses; }
			set { _DOFPasses = value; }
		}

		[Group ("Performance")]
		[Hide]
		bool _Supersampling;

		public bool Supersampling {
			set { _Supersampling = value; }
		}

		[Group ("Hipster mode")]
		[DesignerName ("Enabled")]
		public bool CCEnabled {
			set { _blitter.ColorRampEnabled = value; }
		}

		[Group ("Lens artifact simulation")]
		[DesignerName ("Enabled")]
		bool _DOFEnabled;

		public bool DOFEnabled {
			get { return _DOFEnabled; }
			set { _DOFEnabled = value; }
		}

		[Group ("Lens artifact simulation")]
		[DesignerName ("Focus range")]
		[Range (0.0f, 1000.0f)]
		public float DOFFocusRange
		{
			set { _blitter.FocusRange = value; }
		}

		[Group ("Lens artifact simulation")]
		[DesignerName ("Focus offset")]
		[Range (-100f, 100f)]
		float _DOFFocusOffset;

		public float DOFFocusOffset
		{
			get { return _DOFFocusOffset; }
		}

		[Group ("Lens artifact simulation")]
		[DesignerName ("Focus entity")]
		Entity _Focus;

		public Entity Focus
		{
			get { return _Focus; }
		}

		[Group ("Intensity perception enhancement")]
		[DesignerName ("Enabled")]
		bool _GEnabled;

		public bool GEnabled {
			get { return _GEnabled; }
			set { _GEnabled = value; }
		}

		protected override void OnDraw ()
		{

			// When disabled, or while a DepthPass is active, the node acts as a plain Node and
			// just draws its children, so depth-only passes get geometry without the deferred
			// pipeline.
			if (Enabled && Context.Pass as DepthPass == null) {
				if (Context.Camera == null) {
					// With no camera nothing is drawn at all, not even the children.
					return;
				}

				// fb collects the ambient and lit image and fb2 is scratch space for the blur.
				// Both are cleared to opaque black with depth 1.
				var fb = FramebufferPool.Lock (Format.RGBA8888, false);
				Context.PushRenderTarget (fb, true);
				Context.Clear (new Float4 (0f, 0f, 0f, 1f), 1f);
				Context.PopRenderTarget ();

				var fb2 = FramebufferPool.Lock (Format.RGBA8888, false);
				Context.PushRenderTarget (fb2, true);
				Context.Clear (new Float4 (0f, 0f, 0f, 1f), 1f);
				Context.PopRenderTarget ();

				// Two full scene draws fill the G-buffer. Everything below samples it, so these
				// must come first.
				_gBuffer.DiffuseShininess.Begin ();
				DrawScene ();
				_gBuffer.DiffuseShininess.End ();

				_gBuffer.NormalDepth.Begin ();
				DrawScene ();
				_gBuffer.NormalDepth.End ();

				Context.PushRenderTarget (fb, true);
				Context.Clear (new Float4 (AOColor, 1f), 1f);

				// Without AO, fb keeps the flat AOColor clear.
				if (AOEnabled)
					_ao.Draw (_gBuffer);

				// The blur is separable. First a horizontal pass goes from fb into fb2; after the
				// pop fb is the target again and a vertical pass reads fb2 back into it. It runs
				// on whatever fb holds, even when AO is off.
				if (BBEnabled) {
					Context.PushRenderTarget (fb2, true);
					_aoBlur.Direction = new Float2 (1f, 0f);
					_aoBlur.Draw (_gBuffer, fb.ColorBuffer);
					Context.PopRenderTarget ();
					_aoBlur.Direction = new Float2 (0f, 1f);
					_aoBlur.Draw (_gBuffer, fb2.ColorBuffer);
				}

				// MultiplyDiffuse reads the diffuse texture before RenderEmissive reuses the
				// DiffuseShininess framebuffer as scratch, so these three calls must stay in this
				// order.
				MultiplyDiffuse ();
				RenderLights ();
				RenderEmissive (_gBuffer.DiffuseShininess.Framebuffer);

				Context.PopRenderTarget ();

				// The depth-of-field targets match fb's size.
				int w = fb.Size.X, h = fb.Size.Y;

				var fb4 = FramebufferPool.Lock (w, h, Format.RGBA8888, false);
				var fb7 = FramebufferPool.Lock (w, h, Format.RGBA8888, false);
				// With depth of field off nothing is pushed, so the clear and the blitter write
				// straight to the caller's target.
				if (DOFEnabled) {
					Context.PushRenderTarget (fb4, true);
				}

				Context.Clear (new Float4 (0f, 0f, 0f, 1f), 1f);

				// Example: camera at (0,0,0), Focus at (0,0,30) and offset -5 give a FocusDepth of
				// 25. With no Focus entity (or one with no Transform), only the offset is used.
				_blitter.FocusDepth =
                      Focus != null && Focus.Transform != null
				    ? Vector.Length (Context.Camera.Transform.AbsolutePosition - Focus.Transform.AbsolutePosition) + DOFFocusOffset
				    : DOFFocusOffset;

				_blitter.Draw (fb.ColorBuffer, DOFEnabled);

				if (DOFEnabled) {
					Context.PopRenderTarget ();
				}

				if (DOFEnabled) {
					var fb5 = fb4;
					var fb6 = fb7;

					// Ping-pong blur. Each iteration blurs horizontally and then vertically,
					// swapping after each step so fb5 always holds the latest result. DOFPasses =
					// 5 gives 10 blurs. With 0 or less the loop is skipped and fb5 is still fb4,
					// the unblurred blitter output.
					for (int i = 0; i < DOFPasses; ++i) {
						Context.PushRenderTarget (fb6, true);
						// The targets are cleared to the application's clear colour rather than to
						// black.
						Context.Clear (Application.Current.ClearColor, 1f);
						DirectionalBlur (fb5.ColorBuffer, new Float2 (1f, 0f));
						Context.PopRenderTarget ();

						var fbSwap2 = fb5;
						fb5 = fb6;
						fb6 = fbSwap2;

						Context.PushRenderTarget (fb6, true);
						Context.Clear (Application.Current.ClearColor, 1f);
						DirectionalBlur (fb5.ColorBuffer, new Float2 (0f, 1f));
						Context.PopRenderTarget ();

						var fbSwap = fb5;
						fb5 = fb6;
						fb6 = fbSwap;
					}

					// Copies the final blurred image to the caller's target with alpha writes off.
					Blit (fb5.ColorBuffer, false);

				}

				// All four pooled framebuffers go back to the pool each frame, whether or not
				// depth of field ran.
				FramebufferPool.Release (fb4);
				FramebufferPool.Release (fb7);
				FramebufferPool.Release (fb);
				FramebufferPool.Release (fb2);

				// Called only after every read of the G-buffer textures in this frame.
				_gBuffer.DiffuseShininess.EndFrame ();
				_gBuffer.NormalDepth.EndFrame ();
			} else {
				base.OnDraw ();
			}
		}

		/// <summary>
		/// Draws the emissive glow. The caller passes the DiffuseShininess framebuffer as scratch,
		/// and the result is blended onto the target that was active on entry.
		/// </summary>
		void RenderEmissive (Framebuffer fb)
		{

			if (!GEnabled)
				return;

			Context.PushRenderTarget (fb, true);
			// Full-screen quad drawn with depth test and depth writes off, so it covers every
			// pixel of the scratch buffer before the emissive pass draws the scene over it.
			ClearColor ();
			Context.PushPass (_emissivePass);
			DrawScene ();
			Context.PopPass ();

			// Sizes come from the scratch target just pushed. For example, 1280x720 gives 640x360,
			// 320x180 and 160x90.
			var fb2 = FramebufferPool.Lock (Context.RenderTarget.Size / 2, Format.RGBA8888, true);
			var fb3 = FramebufferPool.Lock (Context.RenderTarget.Size / 4, Format.RGBA8888, true);
			var fb4 = FramebufferPool.Lock (Context.RenderTarget.Size / 8, Format.RGBA8888, true);
				
			// Each level is downsampled from the one above it while its target stays pushed,
			// building a stack of four targets.
			Context.PushRenderTarget (fb2, true);
			Context.Clear (new Float4 (0f), 1f);
			BlitBlur (fb.ColorBuffer);

			Context.PushRenderTarget (fb3, true);
			Context.Clear (new Float4 (0f), 1f);
			BlitBlur (fb2.ColorBuffer);

			Context.PushRenderTarget (fb4, true);
			Context.Clear (new Float4 (0f), 1f);
			BlitBlur (fb3.ColorBuffer);

			// The four pops undo the pushes of fb, fb2, fb3 and fb4, returning to the target that
			// was active on entry.
			Context.PopRenderTarget ();
			Context.PopRenderTarget ();
			Context.PopRenderTarget ();
			Context.PopRenderTarget ();
			// Blends all four levels onto that target with weights 0.1, 0.3, 0.4 and 0.5. Coarser
			// levels get more weight, which widens the glow.
			BlitBlend (fb.ColorBuffer, 0.1f);
			BlitBlend (fb2.ColorBuffer, 0.3f);
			BlitBlend (fb3.ColorBuffer, 0.4f);
			BlitBlend (fb4.ColorBuffer, 0.5f);

			FramebufferPool.Release (fb3);
			FramebufferPool.Release (fb2);
			FramebufferPool.Release (fb4);
		}

		/// <summary>
		/// Skipped entirely when LEnabled is false.
		/// </summary>
		void RenderLights ()
		{

			if (!LEnabled)
				return;

			// OnDraw already returns when there is no camera. This guards any other caller.
			if (Context.Camera == null)
				throw new System.Exception ("No camera set");

			// Copies aspect, field of view and pose each frame, so _cam matches the active camera
			// while the lights are drawn.
			_cam.Aspect = Context.Camera.Frustum.Aspect;
			_cam.UseContextAspect = Context.Camera.Frustum.UseContextAspect;
			_cam.FovDegrees = Context.Camera.Frustum.FovDegrees;
			_cam.Entity.Transform.AbsolutePosition = Context.Camera.FindTransform ().AbsolutePosition;
			_cam.Entity.Transform.AbsoluteRotationQuaternion = Context.Camera.FindTransform ().AbsoluteRotationQuaternion;
			Context.PushCamera (_cam.Entity);

			// Visits every Entity below this node, and VisitEntity passes each Light component on
			// to VisitLight.
			this.TraverseType<Entity> (VisitEntity);

			Context.PopCamera ();
		}

		void VisitEntity (Entity entity)
		{
			entity.Components.Each<Light> (VisitLight);
		}

		/// <summary>
		/// With LShadows on, the plain light renderer runs with DrawShadows false and the
		/// shadow-map renderer draws the light as well. With it off, only the plain renderer runs,
		/// with DrawShadows true. Either way the environment renderer gets every light.
		/// </summary>
		void VisitLight (Light light)
		{

			if (LShadows) {
				_lightRenderer.DrawShadows = false;
				light.Accept (_lightRenderer);
				light.Accept (_shadowRenderer);
			} else {
				_lightRenderer.DrawShadows = true;
				light.Accept (_lightRenderer);
			}

			light.Accept (_envRenderer);
		}

		#region "ClearColor"

		/// <summary>
		/// Unit quad drawn with depth test and depth writes off, so it touches every pixel without
		/// changing depth.
		/// </summary>
		void ClearColor ()
		{
			_drawClearColor.DepthTestEnabled = false;
			_drawClearColor.WriteDepth = false;
			_drawClearColor.LineWidth = 1.0f;
			_drawClearColor.Use ();
			_drawClearColor.Attrib (0, VertexAttributeType.Float2, _clearColorVertices, 8, 0);
			_drawClearColor.Draw (6, IndexType.UShort, _clearColorIndices);
		}


		#endregion
		/// <summary>
		/// Draws the children through Node's own OnDraw, so calling it never re-enters the deferred
		/// pipeline. The flush sends the batched draws to the current target before the caller ends
		/// or switches that target.
		/// </summary>
		void DrawScene ()
		{
			// Without a camera it draws nothing, which also covers calls from the shadow renderer.
			if (Context.Camera == null) {
				return;
			}

			base.OnDraw ();
			Context.Flush ();
		}


		#region "MultiplyDiffuse"
		/// <summary>
		/// Blend factors DstColor and Zero give src*dst + dst*0 = src*dst. For example, an ambient
		/// value of 0.5 under a shader output of 0.8 becomes 0.4. Alpha is multiplied the same way.
		/// </summary>
		void MultiplyDiffuse ()
		{

			_drawMultiplyDiffuse.BlendEnabled = true;
			_drawMultiplyDiffuse.BlendSrcRgb = BlendOperand.DstColor;
			_drawMultiplyDiffuse.BlendSrcAlpha = BlendOperand.DstColor;
			_drawMultiplyDiffuse.BlendDstRgb = BlendOperand.Zero;
			_drawMultiplyDiffuse.BlendDstAlpha = BlendOperand.Zero;
			_drawMultiplyDiffuse.DepthTestEnabled = false;
			_drawMultiplyDiffuse.LineWidth = 1.0f;
			_drawMultiplyDiffuse.Use ();
			_drawMultiplyDiffuse.Attrib (0, VertexAttributeType.Float2, _multiplyDiffuseVertices, 8, 0);
			// The program samples the diffuse buffer, so this must run before RenderEmissive
			// overwrites that framebuffer.
			_drawMultiplyDiffuse.Sampler (1, _gBuffer.DiffuseShininess.Texture);
			_drawMultiplyDiffuse.Draw (6, IndexType.UShort, _multiplyDiffuseIndices);
		}


		#endregion

		#region "BlitBlur"
		/// <summary>
		/// Downsampling blur that passes the shader four diagonal offsets of t texels.
		/// </summary>
		void BlitBlur (Texture2D texture)
		{

			// Offset in texels. For a 640-wide source the horizontal step is 1.5/640, about 0.0023
			// in texture coordinates.
			var t = 1.5f;

			_drawBlitBlur.WriteAlpha = false;
			_drawBlitBlur.LineWidth = 1.0f;
			_drawBlitBlur.Use ();
			_drawBlitBlur.Attrib (0, VertexAttributeType.Float2, _blitBlurVertices, 8, 0);
			_drawBlitBlur.Uniform (1, new Float2 (t / texture.Size.X, t / texture.Size.Y) * new Float2 (-1, 1));
			_drawBlitBlur.Uniform (2, new Float2 (t / texture.Size.X, t / texture.Size.Y) * new Float2 (1, 1));
			_drawBlitBlur.Uniform (3, new Float2 (t / texture.Size.X, t / texture.Size.Y) * new Float2 (-1, -1));
			_drawBlitBlur.Uniform (4, new Float2 (t / texture.Size.X, t / texture.Size.Y) * new Float2 (1, -1));
			// Linear filtering blends neighbouring texels at the half-texel offsets, and clamping
			// keeps edge taps from wrapping.
			_drawBlitBlur.Sampler (5, texture, SamplerState.LinearClamp);
			_drawBlitBlur.Draw (6, IndexType.UShort, _blitBlurIndices);
		}


		#endregion

		#region "BlitBlend"
		/// <summary>
		/// Blends a texture, scaled by mul, onto the current target. Alpha writes are off so the
		/// target's alpha stays unchanged.
		/// </summary>
		void BlitBlend (Texture2D texture, float mul)
		{

			_drawBlitBlend.BlendEnabled = true;
			_drawBlitBlend.BlendSrcRgb = BlendOperand.SrcColor;
			_drawBlitBlend.BlendSrcAlpha = BlendOperand.SrcColor;
			_drawBlitBlend.WriteAlpha = false;
			_drawBlitBlend.LineWidth = 1.0f;
			_drawBlitBlend.Use ();
			_drawBlitBlend.Attrib (0, VertexAttributeType.Float2, _blitBlendVertices, 8, 0);
			_drawBlitBlend.Uniform (1, mul);
			_drawBlitBlend.Sampler (2, texture, SamplerState.LinearClamp);
			_drawBlitBlend.Draw (6, IndexType.UShort, _blitBlendIndices);

		}


		#endregion

		#region "Blit"
		/// <summary>
		/// Full-screen copy of a texture onto the current target. writeAlpha decides whether the
		/// target's alpha is replaced.
		/// </summary>
		void Blit (Texture2D texture, bool writeAlpha)
		{

			_drawBlit.WriteAlpha = writeAlpha;
			_drawBlit.LineWidth = 1.0f;
			_drawBlit.Use ();
			_drawBlit.Attrib (0, VertexAttributeType.Float2, _blitVertices, 8, 0);
			_drawBlit.Sampler (1, texture, SamplerState.LinearClamp);
			_drawBlit.Draw (6, IndexType.UShort, _blitIndices);
		}


		#endregion

		#region "DirectionalBlur"
		/// <summary>
		/// One-dimensional blur step whose offset is one texel along dir. For example, (1,0) on a
		/// 1280-wide texture gives (1/1280, 0).
		/// </summary>
		void DirectionalBlur (Texture2D tex, Float2 dir)
		{

			_drawDirectionalBlur.DepthTestEnabled = false;
			_drawDirectionalBlur.WriteDepth = false;
			_drawDirectionalBlur.LineWidth = 1.0f;
			_drawDirectionalBlur.Use ();
			_drawDirectionalBlur.Attrib (0, VertexAttributeType.Float2, _directionalBlurVertices, 8, 0);
			_drawDirectionalBlur.Uniform (1, new Float2 (dir.X / tex.Size.X, dir.Y / tex.Size.Y));
			_drawDirectionalBlur.Sampler (2, tex);
			_drawDirectionalBlur.Draw (6, IndexType.UShort, _directionalBlurIndices);
		}
		#endregion
		#region "ClearColor"
		/// <summary>
		/// Each helper owns an index buffer, a vertex buffer and a draw call, all created once by
		/// init_DrawCalls and reused every frame.
		/// </summary>
		Uno.Graphics.IndexBuffer _clearColorIndices;
		Uno.Graphics.VertexBuffer _clearColorVertices;
		Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall _drawClearColor;

		#endregion
		#region "MultiplyDiffuse"
		Uno.Graphics.IndexBuffer _multiplyDiffuseIndices;
		Uno.Graphics.VertexBuffer _multiplyDiffuseVertices;
		Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall _drawMultiplyDiffuse;

		#endregion
		#region "BlitBlur"
		Uno.Graphics.IndexBuffer _blitBlurIndices;
		Uno.Graphics.VertexBuffer _blitBlurVertices;
		Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall _drawBlitBlur;

		#endregion
		#region "BlitBlend"
		Uno.Graphics.IndexBuffer _blitBlendIndices;
		Uno.Graphics.VertexBuffer _blitBlendVertices;
		Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall _drawBlitBlend;

		#endregion
		#region "Blit"
		Uno.Graphics.IndexBuffer _blitIndices;
		Uno.Graphics.VertexBuffer _blitVertices;
		Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall _drawBlit;

		#endregion
		#region "DirectionalBlur"
		Uno.Graphics.IndexBuffer _directionalBlurIndices;
		Uno.Graphics.VertexBuffer _directionalBlurVertices;
		Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall _drawDirectionalBlur;
		#endregion

		/// <summary>
		/// Every block builds the same unit quad and binds its own shader program from the bundle
		/// registry. Each helper's Attrib stride of 8 bytes matches one Float2 per vertex.
		/// </summary>
		void init_DrawCalls ()
		{
			#region "ClearColor"
			{
				// Corners of the unit square, listed in counter-clockwise order.
				var f = new Float2[] {new Float2 (0,0),new Float2(1,0),new Float2(1,1),new Float2(0,1)};
				// Two triangles, 0-1-2 and 2-3-0, give the six indices that each helper's Draw(6)
				// call consumes.
				var i = new ushort[] {0,1,2,2,3,0};
				_clearColorIndices = new Uno.Graphics.IndexBuffer (Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer (i), Uno.Graphics.BufferUsage.None);
				_clearColorVertices = new Uno.Graphics.VertexBuffer (Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer (f), Uno.Graphics.BufferUsage.None);
				// The cast assumes the registry entry is a GLProgram. If it is not, the
				// constructor throws.
				_drawClearColor = new Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall ((Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLProgram)Uno.Runtime.Implementation.Internal.BundleRegistry.Get (65));
			}

			#endregion
			#region "MultiplyDiffuse"
			{
				var f = new Float2[] {new Float2 (0,0),new Float2(1,0),new Float2(1,1),new Float2(0,1)};
				var i = new ushort[] {0,1,2,2,3,0};
				_multiplyDiffuseIndices = new Uno.Graphics.IndexBuffer (Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer (i), Uno.Graphics.BufferUsage.None);
				_multiplyDiffuseVertices = new Uno.Graphics.VertexBuffer (Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer (f), Uno.Graphics.BufferUsage.None);
				_drawMultiplyDiffuse = new Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall ((Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLProgram)Uno.Runtime.Implementation.Internal.BundleRegistry.Get (66));
			}

			#endregion
			#region "BlitBlur"
			{
				var f = new Float2[] {new Float2 (0,0),new Float2(1,0),new Float2(1,1),new Float2(0,1)};
				var i = new ushort[] {0,1,2,2,3,0};
				_blitBlurIndices = new Uno.Graphics.IndexBuffer (Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer (i), Uno.Graphics.BufferUsage.None);
				_blitBlurVertices = new Uno.Graphics.VertexBuffer (Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer (f), Uno.Graphics.BufferUsage.None);
				_drawBlitBlur = new Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall ((Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLProgram)Uno.Runtime.Implementation.Internal.BundleRegistry.Get (67));
			}

			#endregion
			#region "BlitBlend"
			{
				var f = new Float2[] {new Float2 (0,0),new Float2(1,0),new Float2(1,1),new Float2(0,1)};
				var i = new ushort[] {0,1,2,2,3,0};
				_blitBlendIndices = new Uno.Graphics.IndexBuffer (Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer (i), Uno.Graphics.BufferUsage.None);
				_blitBlendVertices = new Uno.Graphics.VertexBuffer (Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer (f), Uno.Graphics.BufferUsage.None);
				_drawBlitBlend = new Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall ((Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLProgram)Uno.Runtime.Implementation.Internal.BundleRegistry.Get (68));
			}

			#endregion
			#region "Blit"
			{
				var f = new Float2[] {new Float2 (0,0),new Float2(1,0),new Float2(1,1),new Float2(0,1)};
				var i = new ushort[] {0,1,2,2,3,0};
				_blitIndices = new Uno.Graphics.IndexBuffer (Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer (i), Uno.Graphics.BufferUsage.None);
				_blitVertices = new Uno.Graphics.VertexBuffer (Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer (f), Uno.Graphics.BufferUsage.None);
				_drawBlit = new Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall ((Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLProgram)Uno.Runtime.Implementation.Internal.BundleRegistry.Get (69));
			}

			#endregion
			#region "DirectionalBlur"
			{
				var f = new Float2[] {new Float2 (0,0),new Float2(1,0),new Float2(1,1),new Float2(0,1)};
				var i = new ushort[] {0,1,2,2,3,0};
				_directionalBlurIndices = new Uno.Graphics.IndexBuffer (Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer (i), Uno.Graphics.BufferUsage.None);
				_directionalBlurVertices = new Uno.Graphics.VertexBuffer (Uno.Runtime.Implementation.Internal.BufferConverters.ToBuffer (f), Uno.Graphics.BufferUsage.None);
				_drawDirectionalBlur = new Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLDrawCall ((Uno.Runtime.Implementation.ShaderBackends.OpenGL.GLProgram)Uno.Runtime.Implementation.Internal.BundleRegistry.Get (70));
			}
			#endregion
		}
	}
}
