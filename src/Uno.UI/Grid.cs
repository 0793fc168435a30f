/*
 * Lays children out in a table of columns and rows, each child choosing its cell through the
 * attached Grid.Column and Grid.Row values stored on the element. Rows and columns sit in
 * observable lists whose add and remove callbacks subscribe Changed to each track, so editing the
 * list or a track invalidates layout and visual. Measuring runs in two passes: the first sizes
 * Auto tracks to their largest child, then leftover space is split among Proportion tracks by
 * weight and offsets are fixed, and the second re-measures every child to its final cell.
 * Arranging reuses those offsets and sizes.
 */
using System;
using Uno;
using Uno.UI;
using Uno.Scenes;
using Uno.Collections;
using Uno.Designer;
namespace Uno.UI
{
	public class Grid: Panel
	{
		ObservableList<Row> _rows;
		ObservableList<Column> _columns;
		static PropertyHandle _rowProperty = new PropertyHandle();
		static PropertyHandle _columnProperty = new PropertyHandle();
		[Group("Common"), Content, Inline] public IList<Column> Columns { [Group("Common"), Content, Inline] get { return _columns; } }
		/// <summary>
		/// An element with no stored row reads as row 0, and columns default the same way.
		/// </summary>
		[AttachedPropertyGetter("Grid.Row")] public static int GetRow(Element elm)
		{
			object value;
			if (elm.TryGetValue(_rowProperty, out value)) return (int)value;
			return 0;
		}
		/// <summary>
		/// Storing the column invalidates the child's layout so the owning grid measures again with
		/// the new cell.
		/// </summary>
		[AttachedPropertySetter("Grid.Column")] public static void SetColumn(Element elm, int col)
		{
			elm.SetValue(_columnProperty, col);
			elm.InvalidateLayout();
		}
		[AttachedPropertyGetter("Grid.Column")] public static int GetColumn(Element elm)
		{
			object value;
			if (elm.TryGetValue(_columnProperty, out value)) return (int)value;
			return 0;
		}
		void Changed()
		{
			InvalidateLayout();
			InvalidateVisual();
		}
		/// <summary>
		/// Each added track is subscribed so later edits to it relayout the grid, and removal
		/// unsubscribes it again.
		/// </summary>
		void RowAdded(Row r)
		{
			r.Changed += Changed;
			Changed();
		}
		void RowRemoved(Row r)
		{
			r.Changed -= Changed;
			Changed();
		}
		void ColumnAdded(Column c)
		{
			c.Changed += Changed;
			Changed();
		}
		void ColumnRemoved(Column c)
		{
			c.Changed -= Changed;
			Changed();
		}
		protected override Float2 MeasureOverride(Float2 availableSpace, MeasureFlags flags)
		{
			for (var i = 0; i < _columns.Count; i++) _columns[i].ActualWidth = 0;
			for (var i = 0; i < _rows.Count; i++) _rows[i].ActualHeight = 0;
			for (var ic = 0; ic < Children.Count; ic++) {
				var cc = Children[ic];
				var f = flags;
				float availableWidth = availableSpace.X;
				float availableHeight = availableSpace.Y;
				var col = GetColumn(cc);
				var row = GetRow(cc);
				// A child whose index is negative or past the last track is measured against the
				// whole available space and, in arrange, placed at offset 0 with the full size.
				if ((col >= 0) && (_columns.Count > col)) {
					var metric = _columns[col].WidthMetric;
					if (metric == Metric.Absolute) {
						availableWidth = _columns[col].Width;
						// Absolute tracks cap the child at the fixed width and drop the minimum
						// flag, while Auto tracks ask the child for its minimum size.
						f &= ~MeasureFlags.UseMinimumHorizontal;
					} else if (metric == Metric.Auto) {
						f |= MeasureFlags.UseMinimumHorizontal;
					}
				}
				if ((row >= 0) && (_rows.Count > row)) {
					var metric = _rows[row].HeightMetric;
					if (metric == Metric.Absolute) {
						availableHeight = _rows[row].Height;
						f &= ~MeasureFlags.UseMinimumVertical;
					} else if (metric == Metric.Auto) {
						f |= MeasureFlags.UseMinimumVertical;
					}
				}
				cc.Measure(new Float2(availableWidth, availableHeight), f);
				// Only Auto tracks, or Proportion tracks while the grid itself measures for a
				// minimum, grow to the widest child placed in them.
				if ((col >= 0) && (_columns.Count > col) && ((_columns[col].WidthMetric == Metric.Auto)
					|| (((flags & MeasureFlags.UseMinimumHorizontal) == MeasureFlags.UseMinimumHorizontal) && (_columns[col].WidthMetric == Metric.Proportion))))
					_columns[col].ActualWidth = Math.Max(_columns[col].ActualWidth, cc.DesiredSizeWithMargin.X);
				if ((row >= 0) && (_rows.Count > row) && ((_rows[row].HeightMetric == Metric.Auto)
					|| (((flags & MeasureFlags.UseMinimumVertical) == MeasureFlags.UseMinimumVertical) && (_rows[row].HeightMetric == Metric.Proportion))))
					_rows[row].ActualHeight = Math.Max(_rows[row].ActualHeight, cc.DesiredSizeWithMargin.Y);
			}
			// Leftover space is what remains after every track's first-pass size, and the
			// Proportion weights are summed for the split.
			float availableColWidth = availableSpace.X;
			float availableRowHeight = availableSpace.Y;
			float totalColWidth = 0;
			float totalRowHeight = 0;
			for (var i = 0; i < _columns.Count; i++) {
				availableColWidth -= _columns[i].ActualWidth;
				if (_columns[i].WidthMetric == Metric.Proportion) totalColWidth += _columns[i].Width;
			}
			for (var i = 0; i < _rows.Count; i++) {
				availableRowHeight -= _rows[i].ActualHeight;
				if (_rows[i].HeightMetric == Metric.Proportion) totalRowHeight += _rows[i].Height;
			}
			availableColWidth = Math.Max(0, availableColWidth);
			availableRowHeight = Math.Max(0, availableRowHeight);
			float totalWidth = 0;
			float totalHeight = 0;
			// The increment adds each width after its proportional size is set, so offsets use
			// final widths. Example: 300 wide, an Auto column holding a 100-wide child, then
			// weights 1 and 2: leftover 200, widths 100, 66.7, 133.3, offsets 0, 100, 166.7.
			for (var i = 0; i < _columns.Count; totalWidth += _columns[i].ActualWidth, i++) {
				_columns[i].ActualOffset = totalWidth;
				if (!((flags & MeasureFlags.UseMinimumHorizontal) == MeasureFlags.UseMinimumHorizontal)
					&& (_columns[i].WidthMetric == Metric.Proportion)) 
					_columns[i].ActualWidth = _columns[i].Width * availableColWidth / totalColWidth;
			}
			for (var i = 0; i < _rows.Count; totalHeight += _rows[i].ActualHeight, i++) {
				_rows[i].ActualOffset = totalHeight;
				if (!((flags & MeasureFlags.UseMinimumVertical) == MeasureFlags.UseMinimumVertical)
					&& (_rows[i].HeightMetric == Metric.Proportion)) 
					_rows[i].ActualHeight = _rows[i].Height * availableRowHeight / totalRowHeight;
			}
			// Each child is measured again with Fill against its final cell so its desired size
			// matches the space arrange gives it.
			for (var ic = 0; ic < Children.Count; ic++) {
				var cc = Children[ic];
				float availableWidth = availableSpace.X;
				float availableHeight = availableSpace.Y;
				var col = GetColumn(cc);
				var row = GetRow(cc);
				if ((col >= 0) && (_columns.Count > col)) availableWidth = _columns[col].ActualWidth;
				if ((row >= 0) && (_rows.Count > row)) availableHeight = _rows[row].ActualHeight;
				cc.Measure(new Float2(availableWidth, availableHeight), MeasureFlags.Fill);
			}
			// The sum of track sizes is reported only on axes measured for a minimum; otherwise
			// the grid claims all available space.
			float minWidth = availableSpace.X;
			float minHeight = availableSpace.Y;
			if ((flags & MeasureFlags.UseMinimumHorizontal) == MeasureFlags.UseMinimumHorizontal) minWidth = totalWidth;
			if ((flags & MeasureFlags.UseMinimumVertical) == MeasureFlags.UseMinimumVertical) minHeight = totalHeight;
			return ApplyMinSize(availableSpace, new Float2(minWidth, minHeight), flags);
		}
		protected override Float2 ArrangeOverride(Float2 finalSize)
		{
			var startPos = Padding;
			var finalPosition = new Float2(startPos.X, startPos.Y);
			for (var i = 0; i < Children.Count; i++) {
				var child = Children[i];
				var col = GetColumn(child);
				var row = GetRow(child);
				float offsetX = 0;
				float offsetY = 0;
				float wx = finalSize.X;
				float wy = finalSize.Y;
				if ((col >= 0) && (_columns.Count > col)) {
					offsetX = _columns[col].ActualOffset;
					wx = _columns[col].ActualWidth;
				}
				if ((row >= 0) && (_rows.Count > row)) {
					offsetY = _rows[row].ActualOffset;
					wy = _rows[row].ActualHeight;
				}
				child.Arrange(finalPosition + new Float2(offsetX, offsetY), new Float2(wx, wy));
			}
			ArrangeAppearance(finalSize);
			return finalSize;
		}
		public Grid()
		{
			_rows = new ObservableList<Row>(RowAdded, RowRemoved);
			_columns = new ObservableList<Column>(ColumnAdded, ColumnRemoved);
		}
	}
}
