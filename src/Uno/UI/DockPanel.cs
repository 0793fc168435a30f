/*
 * Lays out children in order, docking each one to an edge of the space the earlier children left
 * free. The optional last child takes whatever remains. The dock side is an attached value stored
 * on each child. Measuring walks the children recursively, subtracting each child's size along its
 * dock axis, and arranging repeats that subtraction from the top-left corner inside Padding.
 */
namespace Uno.UI {
	using Uno.Designer;

	/**
		The DockPanel allows to arrange child nodes relative to their edge.

		The DockPanel.Dock property which, when set, attaches on its children, describes where the child is to be placed.
	*/
	public class DockPanel: Panel
	{
		static PropertyHandle _dockProperty = new PropertyHandle();
		[AttachedPropertySetter("DockPanel.Dock")]
		public static void SetDock(Element elm, Dock dock) {
			elm.SetValue(_dockProperty, dock);
			elm.InvalidateLayout();
		}

		[AttachedPropertyGetter("DockPanel.Dock")]
		public static Dock GetDock(Element elm) {
			object value;
			// A child with no dock value set is treated as docked Left.
			if (elm.TryGetValue(_dockProperty, out value))
				return (Dock)value;
			else
				return Dock.Left;
		}

		bool lastChildFill;
		[Group("Docking")]
		[DesignerName("Last child fill")]
		public bool LastChildFill {
			get { return lastChildFill; }
			set { lastChildFill = value; InvalidateLayout(); }
		}

		public DockPanel() { lastChildFill = true; }

		protected override Float2 MeasureOverride(Float2 availableSize, MeasureFlags flags)
		{
			var size = MeasureSubtree(0, availableSize, flags, flags);
			return ApplyMinSize(availableSize, size, flags);
		}
		/// <summary>
		/// Returns the size needed by the children from childIndex onward, with availableSize being
		/// the space left by the earlier ones. For example, with 200x100 available, a Left child of
		/// 50x30 leaves 150x100. If the filling last child then needs 80x60, the result is (50+80,
		/// max(30,60)) = (130,60).
		/// </summary>
		Float2 MeasureSubtree(int childIndex, Float2 availableSize, MeasureFlags flags, MeasureFlags fillFlags) {
			if (childIndex >= Children.Count)
				return new Float2(0);

			var child = Children[childIndex];

			// Only the last child uses fillFlags, which the branches below can strip of a fill
			// direction.
			if ((childIndex == Children.Count - 1) && LastChildFill) {
				child.Measure(availableSize, fillFlags);
				return child.DesiredSizeWithMargin;
			}

			var dock = GetDock(child);
			switch (dock) {
			case(Dock.Left):
			case(Dock.Right): {
					child.Measure(availableSize, flags|MeasureFlags.UseMinimumHorizontal);

					// Measure remaining space
					var usedSizeForChild = child.DesiredSizeWithMargin;
					availableSize.X = availableSize.X - usedSizeForChild.X;
					// When the minimum height is requested, the remaining height becomes at least
					// this child's height. For the first child it becomes exactly that height, and
					// the last child stops filling vertically.
					if ((flags&MeasureFlags.UseMinimumVertical) == MeasureFlags.UseMinimumVertical) {
						availableSize.Y = Math.Max(child.DesiredSizeWithMargin.Y, childIndex != 0?availableSize.Y:0);
						fillFlags &= ~MeasureFlags.VerticalFill;
					}
					var remainingSize = MeasureSubtree(childIndex+1, availableSize, flags, fillFlags);
					return new Float2(
						usedSizeForChild.X+remainingSize.X,
						Math.Max(usedSizeForChild.Y, remainingSize.Y));
				}
			case(Dock.Top):
			case(Dock.Bottom): {
					child.Measure(availableSize, flags|MeasureFlags.UseMinimumVertical);

					// Measure remaining size
					var usedSizeForChild = child.DesiredSizeWithMargin;
					availableSize.Y = availableSize.Y - usedSizeForChild.Y;
					if ((flags&MeasureFlags.UseMinimumHorizontal) == MeasureFlags.UseMinimumHorizontal) {
						availableSize.X = Math.Max(usedSizeForChild.X, childIndex != 0?availableSize.X:0);
						fillFlags &= ~MeasureFlags.HorizontalFill;
					}

					var remainingSize = MeasureSubtree(childIndex+1, availableSize, flags, fillFlags);
					return new Float2(
						Math.Max(usedSizeForChild.X, remainingSize.X),
						usedSizeForChild.Y+remainingSize.Y);
				}
			}

			// Reached for any Dock value other than the four edges.
			throw new System.Exception("Unknown dock mode");
		}

		protected override Float2 ArrangeOverride(Float2 finalSize)
		{
			if (HasChildren) {
				var topLeft = new Float2(Padding.X, Padding.Y);
				// Arranging starts from the smaller of the desired and final sizes, minus padding
				// on all four sides.
				var availableSize = Math.Min(DesiredSize, finalSize) - new Float2(Padding.X, Padding.Y) - new Float2(Padding.Z, Padding.W);

				// After each child, negative remaining space is clamped to zero.
				for (var i = 0; i < Children.Count; availableSize = Math.Max(availableSize, new Float2(0)), i++) {
					var child = Children[i];

					// Check if last element, in which case we just take the whole rest
					if (LastChildFill && i >= Children.Count - 1) {
						child.Arrange(topLeft, availableSize);
						break;
					}

					var dock = GetDock(child);
					var desiredSize = child.DesiredSizeWithMargin;
					// Advances are clamped to the remaining space, while each child is still
					// arranged at its full desired width or height.
					var width = Math.Min(desiredSize.X, availableSize.X);
					var height = Math.Min(desiredSize.Y, availableSize.Y);

					switch (dock) {
					case(Dock.Left):
						child.Arrange(topLeft, new Float2(child.DesiredSizeWithMargin.X, availableSize.Y));
						topLeft.X += width;
						availableSize.X -= width;
						break;
					case(Dock.Right):
						// The child is placed flush with the right edge of the remaining box, and
						// topLeft stays where it is.
						child.Arrange(topLeft + new Float2(availableSize.X-width, 0), new Float2(child.DesiredSizeWithMargin.X, availableSize.Y));
						availableSize.X -= width;
						break;
					case(Dock.Top):
						child.Arrange(topLeft, new Float2(availableSize.X, child.DesiredSizeWithMargin.Y));
						topLeft.Y += height;
						availableSize.Y -= height;
						break;
					case(Dock.Bottom):
						child.Arrange(topLeft + new Float2(0, availableSize.Y-height), new Float2(availableSize.X, child.DesiredSizeWithMargin.Y));
						availableSize.Y -= height;
						break;
					default:
						break;
					}
				}
			}
			ArrangeAppearance(DesiredSize);

			// DesiredSize is returned instead of finalSize, and the appearance is arranged over
			// that same size.
			return DesiredSize;
		}
	}
}
