/*
 * Produces a polygon by stroking a source polygon with the given width, offset and end caps, and
 * builds it once then caches it.
 */
using Uno;
using Uno.Collections;
using Uno.Drawing;
using Uno.Scenes;
using Uno.Animations;
using Uno.Designer;

namespace Uno.Scenes.Processing
{
	public class Stroke : IOutput<Polygon>
	{
		public event Action OutputChanged;

		public float Width { get { return _width; } }
		float _width;

		public float Offset { get { return _offset; } }
		float _offset;

		public LineCap StartCap { get { return _startCap; } }
		LineCap _startCap;

		public LineCap EndCap { get { return _endCap; } }
		LineCap _endCap;

		[Content, Primary]
		public IOutput<Polygon> Source { get { return _source; } }
		IOutput<Polygon> _source;

		Polygon _output;

		public Polygon Output
		{
			get
			{
				if (_output != null)
					return _output;

				if (_source == null || _source.Output == null)
					return null;

				// Width is raised to at least 0.1, so a zero or negative width still gives a
				// stroke 0.1 wide. A missing source returns null without caching.
				_output = Source.Output.Stroke(Math.Max(0.1f, Width), Offset, StartCap, EndCap);
				return _output;
			}
		}
	}
}
