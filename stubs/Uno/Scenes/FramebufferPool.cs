// Stand-in for the Uno engine: framebuffers lent out for a frame and given back for reuse.
using System.Collections.Generic;
using Uno.Graphics;

namespace Uno.Scenes
{
	public static class FramebufferPool
	{
		static readonly List<Framebuffer> _free = new List<Framebuffer>();

		public static Framebuffer Lock(Int2 size, Format format, bool clearBuffers)
		{
			for (int i = 0; i < _free.Count; i++)
			{
				var fb = _free[i];
				if (fb.Size == size && fb.ColorBuffer.Format == format)
				{
					_free.RemoveAt(i);
					return fb;
				}
			}
			return new Framebuffer(size, format, FramebufferFlags.DepthBuffer);
		}

		public static Framebuffer Lock(int width, int height, Format format, bool clearBuffers)
		{
			return Lock(new Int2(width, height), format, clearBuffers);
		}

		public static Framebuffer Lock(Format format, bool clearBuffers)
		{
			return Lock(Context.Viewport.Size, format, clearBuffers);
		}

		public static void Release(Framebuffer framebuffer)
		{
			if (!_free.Contains(framebuffer))
				_free.Add(framebuffer);
		}
	}
}
