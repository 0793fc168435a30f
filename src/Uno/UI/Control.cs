/*
 * Base for elements built from an optional Appearance element plus one visual-tree root, attaching
 * each to the control and routing update, measure, arrange, draw, hit testing and traversal
 * through both. The appearance fills the whole control, while the visual tree is inset by Padding
 * and decides the measured size. Render bounds are cached and widened to cover both children, and
 * are recomputed only after a render-bounds change marks them dirty.
 */
namespace Uno.UI {
	using Uno.Designer;

	/**
		An element which draws something in the UI.
	*/
	public abstract class Control: Element
	{
		Element _appearance;
		[Inline]
		[DesignerName("Appearance")]
		[Group("Style")]
		public Element Appearance
		{
			get { return _appearance; }
			set
			{
				if (_appearance == value)
					return;

				// The old appearance is detached before the new one is attached, so only one is
				// ever registered with this control.
				if (_appearance != null)
					((Uno.Scenes.INode)_appearance).OnRemoved(this);

				_appearance = value;

				if (_appearance != null)
					_appearance.OnAddedAsAppearance(this);

				// The flag is set even when the value is null, so clearing the property still
				// counts as an explicit choice. Only ResetAppearance clears it.
				_hasAppearance = true;
				OnAppearanceChanged();
			}
		}

		/**
			True if the next style update will _not_ apply, even if the control is
			within a styled parent and hence <config>Appearance</config> will be non-null.

			<see cref="ResetAppearance" />
		*/
		bool _hasAppearance;
		[Hide]
		public bool HasAppearance
		{
			get { return _hasAppearance; }
		}

		Element _visualTree;
		/**
			The root of the visual tree of the control.

			Only discendants of Control should use this property, and each must only have a single child.
		*/
		protected Element VisualTree
		{
			get { return _visualTree; }
			set
			{
				if (_visualTree == value)
					return;

				if (_visualTree != null)
				{
					// Detaching and attaching depend on the Parent check, so an element already
					// parented here is not attached twice, and one parented elsewhere is not
					// detached from this control.
					if (_visualTree.Parent == this)
						((Uno.Scenes.INode)_visualTree).OnRemoved(this);
				}

				_visualTree = value;

				if (_visualTree != null)
				{
					if (_visualTree.Parent != this)
						((Uno.Scenes.INode)_visualTree).OnAdded(this);
				}

				OnVisualTreeChanged();
			}
		}

		bool _renderBoundsDirty;
		Rect _renderBounds;
		public override Rect RenderBounds
		{
			get
			{
				// Lazy cache: the bounds are recomputed on the first read after
				// OnRenderBoundsChanged, and the constructor starts them dirty.
				if (_renderBoundsDirty)
				{
					_renderBounds = CalcRenderBounds(base.RenderBounds);
					_renderBoundsDirty = false;
				}

				return _renderBounds;
			}
		}

		protected Control() { _renderBoundsDirty = true; }

		protected virtual bool IsVisualTreeHitable
		{
			get { return true; }
		}

		virtual protected void OnAppearanceChanged()
		{
			InvalidateLayout();
			InvalidateVisual();
		}
		virtual public void ResetAppearance()
		{
			if (_appearance != null)
				((Uno.Scenes.INode)_appearance).OnRemoved(this);
			_appearance = null;
			_hasAppearance = false;
			OnAppearanceChanged();
			ApplyStyle();
		}

		protected virtual void OnVisualTreeChanged()
		{
			InvalidateLayout();
		}

		protected internal override void InvalidateLayoutRecursively()
		{
			// Both children are invalidated before this control's own layout.
			if (Appearance!=null)
				Appearance.InvalidateLayoutRecursively();
			if (VisualTree!=null)
				VisualTree.InvalidateLayoutRecursively();

			InvalidateLayout();
		}
		protected internal override void InvalidateVisualRecursively()
		{
			if (Appearance!=null)
				Appearance.InvalidateVisualRecursively();
			if (VisualTree!=null)
				VisualTree.InvalidateVisualRecursively();

			InvalidateVisual();
		}

		protected virtual Rect CalcRenderBounds(Rect baseRect) {
			// Each child's bounds, including effects, are merged at that child's actual position,
			// so content drawn outside the control's box is still counted.
			if (Appearance!=null) {
				baseRect = ExpandToContain(baseRect, Appearance.RenderBoundsWithEffects, Appearance.GetActualPosition(new Float2(0)));
			}
			if (VisualTree!=null) {
				baseRect = ExpandToContain(baseRect, VisualTree.RenderBoundsWithEffects, VisualTree.GetActualPosition(new Float2(0)));
			}
			return baseRect;
		}

		protected override void OnRenderBoundsChanged()
		{
			_renderBoundsDirty = true;
			base.OnRenderBoundsChanged();
		}

		protected override void OnUpdate()
		{
			if (Appearance!=null)
				Appearance.Update();
			if (VisualTree!=null)
				VisualTree.Update();
		}

		protected void DrawAppearance(Float2 origin)
		{
			if (Appearance==null)
					return;

			Appearance.Draw(origin);
		}
		protected override void OnDraw(Float2 origin)
		{
			DrawAppearance(origin);
		}

		protected override Float2 MeasureOverride(Float2 availableSize, MeasureFlags flags)
		{
			if (VisualTree!=null)
			{
				VisualTree.Measure(availableSize, flags);
				// The size comes from the visual tree's desired size including margin, passed
				// through ApplyMinSize.
				return ApplyMinSize(availableSize, VisualTree.DesiredSizeWithMargin, flags);
			} else {
				return base.MeasureOverride(availableSize, flags);
			}
		}

		protected void ArrangeAppearance(Float2 finalSize)
		{
			if (Appearance==null)
					return;

			// The appearance is measured with Fill and arranged over the whole unpadded size.
			Appearance.Measure(finalSize, MeasureFlags.Fill);
			Appearance.Arrange(new Float2(0), finalSize);
		}
		protected override Float2 ArrangeOverride(Float2 size)
		{
			ArrangeAppearance(size);
			if (VisualTree!=null)
				VisualTree.Arrange(
					new Float2(Padding.X, Padding.Y),
					size - new Float2(Padding.X, Padding.Y) - new Float2(Padding.Z, Padding.W));
		
			// The full given size is returned regardless of what the children use.
			return size;
		}

		protected override void OnHitTest(Uno.Scenes.HitTestArgs args)
		{
			// The visual tree is tested only when hitable and when the point lies inside this
			// control. The appearance is tested in every case.
			if (IsVisualTreeHitable)
			{
				if (IsPointInside(args.PointCoord))
				{
					if (VisualTree!=null)
					{
						VisualTree.HitTest(args);
					}
				}
			}
			if (Appearance!=null)
				Appearance.HitTest(args);
			base.OnHitTest(args);
		}

		public override bool Traverse(System.Predicate<Uno.Scenes.INode> visit)
		{
			// Order is this node, then the visual tree, then the appearance, and it stops at the
			// first visit that returns true.
			if (base.Traverse(visit))
				return true;
			if (VisualTree!=null)
				if (VisualTree.Traverse(visit))
					return true;
			if (Appearance!=null)
				if (Appearance.Traverse(visit))
					return true;
			return false;
		}
	}
}
