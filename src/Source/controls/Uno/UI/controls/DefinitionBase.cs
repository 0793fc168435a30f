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
		internal Action _changed;
		internal event Action Changed {
			add {
				_changed = (Action)Delegate.Combine(_changed, value);
			}
		
			remove {
				_changed = (Action)Delegate.Remove(_changed, value);
			}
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
		public Column() {
			_widthMetric = Metric.Proportion;
			_width = 1;
		}
		
		Metric _widthMetric;
		public Metric WidthMetric { get {
			return _widthMetric;
		} set {
			_widthMetric = value;
			if (_changed != null) _changed();
		} }
		
		float _width;
		public float Width { get {
			return _width;
		} set {
			_width = value;
			if (_changed != null) _changed();
		} }
		
		float _actualWidth;
		[Hide]
		public float ActualWidth { get {
			if (WidthMetric == Metric.Absolute) return _width;
			return _actualWidth;
		} [Hide] internal set { _actualWidth = value; } }
	}
	
	/**
		\group Grid
	*/
	public class Row: DefinitionBase {
		public Row() {
			_heightMetric = Metric.Proportion;
			_height = 1;
		}
		
		Metric _heightMetric;
		public Metric HeightMetric { get {
			return _heightMetric;
		} set {
			_heightMetric = value;
			if (_changed != null) _changed();
		} }
		
		float _height;
		public float Height { get {
			return _height;
		} set {
			_height = value;
			if (_changed != null) _changed();
		} }

		float _actualHeight;
		[Hide]
		public float ActualHeight { get {
			if (HeightMetric == Metric.Absolute) return _height;
			return _actualHeight;
		} [Hide] internal set { _actualHeight = value; } }
	}
}
