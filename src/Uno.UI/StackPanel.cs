/*
 * Stacks children one after another along Orientation, vertical by default; _hasOrientation
 * records an explicit setting and ResetOrientation clears it before reapplying style. Measuring
 * sums child sizes with margins along the stacking axis and takes their maximum across it.
 */
using System;
using Uno;
using Uno.Scenes;
using Uno.Designer;
namespace Uno.UI
{
	[Spawnable]
	public class StackPanel: Panel, INode, IUpdate
	{
		Orientation _orientation = Orientation.Vertical;
		bool _hasOrientation;

		[Group("Layout")]
		public Orientation Orientation { [Group("Layout")] get { return _orientation; }
			[Group("Layout")] set { if (_orientation != value) { _orientation = value; _hasOrientation = true; OnOrientationChanged(); } }
		}
		protected virtual void OnOrientationChanged()
		{
			InvalidateLayout();
			InvalidateVisual();
		}
		public virtual void ResetOrientation()
		{
			_orientation = Uno.UI.Orientation.Vertical;
			_hasOrientation = false;
			OnOrientationChanged();
			ApplyStyle();
		}
		Float2 MeasureChildren(Float2 availableSize, MeasureFlags childFlags)
		{
			var o = Orientation;
			var res = new Float2(0);
			for (var i = 0; i < Children.Count; i++) {
				var child = Children[i];
				child.Measure(availableSize, childFlags);
				var childSize = child.DesiredSizeWithMargin;
				if (o == Uno.UI.Orientation.Horizontal) {
					res.X += childSize.X;
					res.Y = Math.Max(res.Y, childSize.Y);
				} else {
					res.X = Math.Max(res.X, childSize.X);
					res.Y += childSize.Y;
				}
			}
			return res;
		}
		protected override Float2 MeasureOverride(Float2 availableSize, MeasureFlags flags)
		{
			var o = Orientation;
			var childFlags = flags;
            // Children report their minimum length along the stacking axis instead of filling the
            // whole space.
            if (o == Orientation.Horizontal) childFlags |= MeasureFlags.UseMinimumHorizontal;
            if (o == Orientation.Vertical) childFlags |= MeasureFlags.UseMinimumVertical;
			var res = new Float2(0);
			if (HasChildren) res = MeasureChildren(availableSize, childFlags);
			return ApplyMinSize(availableSize, res, flags);
		}
		protected override void OnDraw(Float2 origin)
		{
            DrawAppearance(origin);
			if (Children == null) return;
			if (DrawOrder == DrawOrder.Forward) {
	            for (var i = 0; i < Children.Count; i++) Children[i].Draw(origin);
			} else {
				for (var i = Children.Count; i-- > 0; ) Children[i].Draw(origin);
			}
		}
		protected override Float2 ArrangeOverride(Float2 availableSize)
		{
			float at = 0;
			var o = Orientation;
			var startPos = Padding;
			var pos = new Float2(startPos.X, startPos.Y);
			// size totals the padding on each axis, so ds is the content area left from the
			// smaller of desired and available size.
			var size = new Float2(startPos.X, startPos.Y) + new Float2(startPos.Z, startPos.W);
			var ds = Math.Min(DesiredSize, availableSize) - size;
			if (HasChildren) {
				for (var i = 0; i < Children.Count; i++) {
					var c = Children[i];
					var cs = c.DesiredSizeWithMargin;
					// Each child sits at the running offset from the padding corner, keeps its own
					// length along the stack and stretches across to at least the content size.
					// Example: vertical, top padding 5, heights 20 and 30 place children at y 5
					// and 25.
					if (o == Uno.UI.Orientation.Horizontal) {
						c.Arrange(new Float2(at, 0) + pos, new Float2(cs.X, Math.Max(cs.Y, ds.Y)));
						at += cs.X;
					} else {
						c.Arrange(new Float2(0, at) + pos, new Float2(Math.Max(cs.X, ds.X), cs.Y));
						at += cs.Y;
					}
				}
			}
			ArrangeAppearance(availableSize);
			return availableSize;
		}
	}
}
