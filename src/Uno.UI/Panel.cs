/*
 * Base container owning a lazily created child collection and passing measure, draw, hit testing,
 * update and traversal down to it. HasChildren and DrawChildren read the field directly so they
 * never allocate it, while Children creates it on first use. DrawOrder sets both paint order and
 * the reverse order in which children are hit-tested.
 */
using System;
using Uno;
using Uno.Scenes;
using Uno.Graphics;
using Uno.UI;
using Uno.Designer;
namespace Uno.UI
{
	public class Panel: Control
	{
		DrawOrder _drawOrder;
		NodeCollection<Element> children;
		[Hide] public bool HasChildren { get { return (children != null) ? (children.Count > 0) : false; } }
		bool _childrenHitable = true;
		[Group("Style"), Advanced, DesignerName("Draw order")] public DrawOrder DrawOrder { [Group("Style"), Advanced, DesignerName("Draw order")] get { return _drawOrder; } }
		[Primary] public NodeCollection<Element> Children { [Primary] get { return children ?? (children = new NodeCollection<Element>(this)); } }
		[Group("Common"), Advanced, DesignerName("Is children hitable")] public bool IsChildrenHitable { [Group("Common"), Advanced, DesignerName("Is children hitable")] get { return _childrenHitable; } }

		protected override Rect CalcRenderBounds(Rect baseRect)
		{
			// Bounds grow to enclose each child's bounds with effects, offset by where the child
			// actually sits.
			var rect = base.CalcRenderBounds(baseRect);
			if (HasChildren) {
				for (var i = 0; i < Children.Count; i++)
					rect = ExpandToContain(rect, Children[i].RenderBoundsWithEffects, Children[i].GetActualPosition(new Float2(0)));
			}
			return rect;
		}
		protected internal override void InvalidateLayoutRecursively()
		{
			if (HasChildren) {
                for (var i = 0; i < Children.Count; i++) Children[i].InvalidateLayoutRecursively();
            }
			InvalidateLayout();
		}
		protected internal override void InvalidateVisualRecursively()
		{
			if (HasChildren) {
                for (var i = 0; i < Children.Count; i++) Children[i].InvalidateVisualRecursively();
            }
			InvalidateVisual();
		}
		/// <summary>
		/// Children get Fill plus the parent's minimum flag on axes where this panel has no
		/// explicit size. A minimum axis reports the largest child, other axes the whole available
		/// size. Example: children 40x10 and 20x30 with only UseMinimumVertical give width
		/// availableSize.X and height 30.
		/// </summary>
		protected override Float2 MeasureOverride(Float2 availableSize, MeasureFlags flags)
		{
            MeasureFlags childFlags = MeasureFlags.Fill;
            if (!HasWidth) childFlags |= (flags & MeasureFlags.UseMinimumHorizontal);
            if (!HasHeight) childFlags |= (flags & MeasureFlags.UseMinimumVertical);
			float width = 0;
			float height = 0;
            for (var i = 0; i < Children.Count; i++) {
                Children[i].Measure(availableSize, childFlags);
				width = Math.Max(width, Children[i].DesiredSize.X);
				height = Math.Max(height, Children[i].DesiredSize.Y);
            }
			if (!((flags & MeasureFlags.UseMinimumHorizontal) == MeasureFlags.UseMinimumHorizontal)) width = availableSize.X;
			if (!((flags & MeasureFlags.UseMinimumVertical) == MeasureFlags.UseMinimumVertical)) height = availableSize.Y;
			return new Float2(width, height);
		}
		protected override Float2 ArrangeOverride(Float2 size)
		{
            // Every child gets the same rectangle: the desired size inset by all four padding
            // values.
            if (HasChildren) {
                for (var i = 0; i < Children.Count; i++) {
                    var c = Children[i];
                    c.Arrange(new Float2(Padding.X, Padding.Y), DesiredSize - new Float2(Padding.X, Padding.Y)
                        - new Float2(Padding.Z, Padding.W));
                }
            }
			return base.ArrangeOverride(size);
		}
        protected void DrawChildren(Float2 origin)
        {
            if (children == null) return;
			if (DrawOrder == DrawOrder.Forward) {
	            for (var i = 0; i < children.Count; i++) children[i].Draw(origin);
			} else {
				// Counting down from the last index paints the first child last, on top.
				for (var i = children.Count; i-- > 0; ) children[i].Draw(origin);
			}
        }
		protected override void OnDraw(Float2 origin)
		{
            base.OnDraw(origin);
            DrawChildren(origin);
		}
		protected override void OnHitTest(HitTestArgs args)
		{
            if (IsChildrenHitable) {
            	if (IsPointInside(args.PointCoord)) {
		        	// Hit testing walks opposite to painting so the topmost child is tested first,
		        	// and is skipped when the point lies outside this panel.
		        	if (DrawOrder == DrawOrder.Forward) {
				        for (var i = Children.Count; i-- > 0; ) Children[i].HitTest(args);
			    	} else {
						for (var i = 0; i < children.Count; i++) Children[i].HitTest(args);
					}
				}
			}
            base.OnHitTest(args);
		}
		protected override void OnUpdate()
		{
			base.OnUpdate();
			for (var i = 0; i < Children.Count; i++) Children[i].Update();
		}
		public override bool Traverse(Predicate<INode> visit)
			{
                // The panel's own node is visited before its children, and the walk stops at the
                // first visit returning true.
                if (base.Traverse(visit)) return true;
				if (HasChildren) {
                    foreach (var child in Children)
                        if (child.Traverse(visit)) return true;
				}
				return false;
			}
	}
}
