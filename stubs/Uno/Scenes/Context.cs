// Stand-in for the Uno engine: the drawing context with its render target, pass, camera and resolution stacks.
using System.Collections.Generic;
using Uno.Graphics;

namespace Uno.Scenes
{
	public struct Viewport
	{
		public Int2 Size;

		public Viewport(Int2 size)
		{
			Size = size;
		}
	}

	public static class Context
	{
		static readonly Stack<Framebuffer> _renderTargets = new Stack<Framebuffer>();
		static readonly Stack<Pass> _passes = new Stack<Pass>();
		static readonly Stack<Entity> _cameras = new Stack<Entity>();
		static readonly Stack<Float2> _resolutionMultipliers = new Stack<Float2>();

		public static int FrameIndex { get; private set; }

		internal static void BeginFrame()
		{
			FrameIndex++;
		}

		public static Framebuffer RenderTarget
		{
			get
			{
				if (_renderTargets.Count > 0)
					return _renderTargets.Peek();
				return Application.Current != null ? Application.Current.GraphicsContext.Backbuffer : null;
			}
		}

		public static Viewport Viewport
		{
			get
			{
				var target = RenderTarget;
				return new Viewport(target != null ? target.Size : new Int2(0));
			}
		}

		// The viewport follows the render target; the stand-in draws nothing, so there is no content to keep.
		public static void PushRenderTarget(Framebuffer target, bool keepContent)
		{
			_renderTargets.Push(target);
		}

		public static void PopRenderTarget()
		{
			_renderTargets.Pop();
		}

		public static Float2 ResolutionMultiplier
		{
			get { return _resolutionMultipliers.Count > 0 ? _resolutionMultipliers.Peek() : new Float2(1); }
		}

		public static void PushResolutionMultiplier(float multiplier)
		{
			_resolutionMultipliers.Push(new Float2(multiplier));
		}

		public static void PopResolutionMultiplier()
		{
			_resolutionMultipliers.Pop();
		}

		public static Float2 VirtualResolution
		{
			get { return (Float2)Viewport.Size / ResolutionMultiplier; }
		}

		public static Pass Pass
		{
			get { return _passes.Count > 0 ? _passes.Peek() : null; }
		}

		public static void PushPass(Pass pass)
		{
			_passes.Push(pass);
		}

		public static void PopPass()
		{
			_passes.Pop();
		}

		public static Entity Camera
		{
			get { return _cameras.Count > 0 ? _cameras.Peek() : null; }
		}

		public static void PushCamera(Entity camera)
		{
			_cameras.Push(camera);
		}

		public static void PopCamera()
		{
			_cameras.Pop();
		}

		/// <summary>
		/// The colour and depth are ignored in this stub, which only calls DrawLog.ClearTarget,
		/// while the engine clears the render target to these values.
		/// </summary>
		public static void Clear(Float4 color, float depth)
		{
			Uno.Runtime.Implementation.ShaderBackends.OpenGL.DrawLog.ClearTarget();
		}

		public static void Flush()
		{
		}
	}
}
