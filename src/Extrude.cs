/*
 * Produces a mesh by extruding a source polygon by Depth with the smoothing threshold, which
 * defaults to 0.1.
 */
using Uno;
using Uno.Collections;
using Uno.Drawing;
using Uno.Scenes;
using Uno.Designer;

namespace Uno.Scenes.Processing
{
	public class Extrude : IOutput<Mesh>
	{
		public event Action OutputChanged;

		[Range(0.0f, 1.0f)]
		public float SmoothingThreshold { get { return _smoothingThreshold; } }
		float _smoothingThreshold;

		public float Depth { get { return _depth; } }
		float _depth;

		IOutput<Polygon> _source;
		Mesh _output;

		public Mesh Output
		{
			get
			{
				if (_output != null)
					return _output;

				if (_source == null || _source.Output == null)
					return null;

				// The mesh is built on the first successful read and reused after that. A missing
				// source or source output returns null and is retried on the next read.
				_output = new Mesh(_source.Output.Extrude(Depth, SmoothingThreshold));
				return _output;
			}
		}

		public Extrude()
		{
			_smoothingThreshold = 0.1f;
		}
	}
}
