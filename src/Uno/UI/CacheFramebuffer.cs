/*
 * Lazily created offscreen framebuffer of fixed size, format and flags, used to cache rendered
 * content. Pin creates it on first use, and IsContentValid reports whether an earlier render is
 * still in it. Framebuffer throws until Pin has run. Dispose releases the buffer, so the next Pin
 * starts again with invalid content.
 */
using Uno.Graphics;

namespace Uno.UI
{
	public sealed class CacheFramebuffer
	{
		readonly int _width;
		readonly int _height;
		readonly Format _format;
		readonly FramebufferFlags _flags;
		Framebuffer _framebuffer;
		bool _isContentValid;

		public CacheFramebuffer(int width, int height, Format format, FramebufferFlags flags)
		{
			_width = width;
			_height = height;
			_format = format;
			_flags = flags;
		}

		public int Width { get { return _width; } }
		public int Height { get { return _height; } }

		public bool IsContentValid { get { return _isContentValid; } }

		public Framebuffer Framebuffer
		{
			get
			{
				if (_framebuffer == null)
					throw new Exception("CacheFramebuffer must be pinned before use");
				return _framebuffer;
			}
		}

		public void Pin()
		{
			// Validity is decided before creation: a buffer that already existed keeps its content
			// (true), while a newly created one has none (false).
			_isContentValid = _framebuffer != null;
			if (_framebuffer == null)
				_framebuffer = new Framebuffer(new Int2(_width, _height), _format, _flags);
		}

		// An unpinned framebuffer keeps its content: nothing here reclaims it, so
		// 'dispose' (content may be given up) leaves it valid until Dispose().
		public void Unpin(bool dispose)
		{
		}

		public void Dispose()
		{
			if (_framebuffer != null)
				_framebuffer.Dispose();
			_framebuffer = null;
			_isContentValid = false;
		}
	}
}
