/*
 * Column and row definitions for a grid, each with a size metric, a declared size and a computed
 * actual size. Setting the metric or the size fires the internal Changed event, so subscribers can
 * recompute. The actual offset and the computed size have internal setters, so they are filled in
 * by layout code in this assembly.
 */
namespace Uno.UI {
using Uno.Scenes;
using Uno.Designer;
using System;

	public enum Metric {
		Absolute,
		Proportion,
		Auto,
	}
	
	/**
		\group Grid
	*/
	public abstract class DefinitionBase {
		float _actualOffset;
		Action _changed;
		/// <summary>
		/// Explicit add and remove combine the handlers into one Action field, which OnChanged
		/// invokes.
		/// </summary>
		internal event Action Changed {
			add {
				_changed = (Action)Delegate.Combine(_changed, value);
			}
		
			remove {
				_changed = (Action)Delegate.Remove(_changed, value);
			}
		}

		protected void OnChanged() {
			if (_changed != null) _changed();
		}

		[Hide]
		public float ActualOffset {
			get { return _actualOffset; }
			[Hide] internal set { _actualOffset = value; }
		}
	}
	
	/**
		\group Grid
	*/
	public class Column: DefinitionBase {
		/// <summary>
		/// A new column defaults to a proportion of 1.
		/// </summary>
		public Column() {
			_widthMetric = Metric.Proportion;
			_width = 1;
		}
		
		Metric _widthMetric;
		public Metric WidthMetric { get {
			return _widthMetric;
		} set {
			// Changed fires on every assignment, even when the value is unchanged.
			_widthMetric = value;
			OnChanged();
		} }
		
		float _width;
		public float Width { get {
			return _width;
		} set {
			_width = value;
			OnChanged();
		} }
		
		float _actualWidth;
		[Hide]
		public float ActualWidth { get {
			// An Absolute width reports the declared Width, and any other metric reports the value
			// that layout stored.
			if (WidthMetric == Metric.Absolute) return _width;
			return _actualWidth;
		} [Hide] internal set { _actualWidth = value; } }
	}
	
	/**
		\group Grid
	*/
	public class Row: DefinitionBase {
		/// <summary>
		/// A new row defaults to a proportion of 1.
		/// </summary>
		public Row() {
			_heightMetric = Metric.Proportion;
			_height = 1;
		}
		
		Metric _heightMetric;
		public Metric HeightMetric { get {
			return _heightMetric;
		} set {
			_heightMetric = value;
			OnChanged();
		} }
		
		float _height;
		public float Height { get {
			return _height;
		} set {
			_height = value;
			OnChanged();
		} }

		float _actualHeight;
		[Hide]
		public float ActualHeight { get {
			// Same rule as ActualWidth: Absolute reports Height as declared.
			if (HeightMetric == Metric.Absolute) return _height;
			return _actualHeight;
		} [Hide] internal set { _actualHeight = value; } }
	}
}
