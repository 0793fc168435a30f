/*
 * Shows a single Content element as the control's visual tree and copies the control's content
 * alignment onto it whenever either one changes. It can also hold a second incoming element and a
 * transition animation, which are measured, arranged, updated and drawn alongside Content when
 * they are set. The draw order enum picks which of the two elements is drawn first. Setting an
 * alignment marks it as explicit, and resetting it restores Stretch before restyling.
 */
namespace Uno.UI {
	using System;
	using Uno.Graphics;
	using Uno.Designer;
	using Uno.UI.Transitions;

	public enum ContentDrawOrder { NewContentFirst, OldContentFirst }

	/**
		Control which displays a single content Element.
	*/
	public class ContentControl: Control
	{
		/// <summary>
		/// Incoming element, handled next to Content in every layout, update and draw pass whenever
		/// it is non-null.
		/// </summary>
		Element _newContent;
		ITransitionAnimation _activeContentAnimation;
		ContentDrawOrder _drawOrder;

		HorizontalAlignment _horizontalContentAlignment;
		/// <summary>
		/// Set only when the setter actually changes the value, so assigning Stretch while already
		/// Stretch leaves it false.
		/// </summary>
		bool _hasHorizontalContentAlignment;
		VerticalAlignment _verticalContentAlignment;
		bool _hasVerticalContentAlignment;

		/**
			True if contents of this content control can fire pointer events. False to let pointer events pass through.
		*/
		bool _contentHitable;
		[Advanced]
		[DesignerName("Is content hitable")]
		[Group("Common")]
		public bool IsContentHitable
		{
			get { return _contentHitable; }
			set { _contentHitable = value; }
		}

		protected override bool IsVisualTreeHitable
		{
			get { return IsContentHitable; }
		}

		[Group("Events")]
		[Advanced]
		public event EventHandler ContentTransitionCompleted;
		protected virtual void OnContentTransitionCompleted() {
			if (ContentTransitionCompleted != null) ContentTransitionCompleted(this, new Uno.EventArgs());
		}

		/**
			The element which is displayed by this content control.
		*/
		[Primary]
		[Group("Common")]
		[Advanced]
		public Element Content
		{
			get { return VisualTree; }
			set {
				// Returning early for the same element means OnContentChanged never fires without
				// a real change.
				if (value == VisualTree) return;

				var old = VisualTree;
				VisualTree = value;
				// Runs after the assignment, so the new element's own horizontal and vertical
				// alignment are overwritten by the control's content alignment.
				ApplyContentAlignment(VisualTree);

				OnContentChanged(old, value);
			}
		}

		protected virtual void OnContentChanged(Element oldContent, Element newContent) { }

		protected internal override void InvalidateLayoutRecursively()
		{
			// The incoming element is not the visual tree, so the base pass would skip it without
			// this call.
			if (_newContent != null)
				_newContent.InvalidateLayoutRecursively();
			base.InvalidateLayoutRecursively();
		}
		protected internal override void InvalidateVisualRecursively()
		{
			if (_newContent != null)
				_newContent.InvalidateVisualRecursively();
			base.InvalidateVisualRecursively();
		}

		/// <summary>
		/// A null element is ignored, which lets the alignment setters run while there is no
		/// Content.
		/// </summary>
		protected void ApplyContentAlignment(Element elm) {
			if (elm == null)
				return;

			elm.HorizontalAlignment = HorizontalContentAlignment;
			elm.VerticalAlignment = VerticalContentAlignment;
		}

		/**
			\hideinheritance
			\designer Category Layout, Order 2, DisplayName "Horizontal content alignment", DefaultValue HorizontalAlignment.Stretch
			\sa Element.HorizontalAlignment
		*/
		[Group("Layout")]
		[Advanced]
		[DesignerName("Horizontal content alignment")]
		public HorizontalAlignment HorizontalContentAlignment
		{
			get { return _horizontalContentAlignment; }
			set
			{
				// Change hooks and the explicit-value flag run only on a real change.
				if (_horizontalContentAlignment != value) {
					_horizontalContentAlignment = value;
					_hasHorizontalContentAlignment = true;
					OnHorizontalContentAlignmentChanged();
				}
			}
		}
		[Hide]
		public bool HasHorizontalContentAlignment
		{
			get { return _hasHorizontalContentAlignment; }
		}
		protected virtual void OnHorizontalContentAlignmentChanged()
		{
			InvalidateLayout();
			ApplyContentAlignment(Content);
		}
		virtual public void ResetHorizontalContentAlignment()
		{
			// The default is restored and the explicit flag cleared before ApplyStyle, so the
			// restyle sees the value as unset.
			_horizontalContentAlignment = HorizontalAlignment.Stretch;
			_hasHorizontalContentAlignment = false;
			OnHorizontalContentAlignmentChanged();
			ApplyStyle();
		}

		/**
			\hideinheritance
			\designer Category Layout, Order 3, DisplayName "Vertical content alignment", DefaultValue VerticalAlignment.Stretch
			\sa Element.VerticalAlignment
		*/
		[Group("Layout")]
		[Advanced]
		[DesignerName("Vertical content alignment")]
		public VerticalAlignment VerticalContentAlignment
		{
			get { return _verticalContentAlignment; }
			set
			{
				if (_verticalContentAlignment != value) {
					_verticalContentAlignment = value;
					_hasVerticalContentAlignment = true;
					OnVerticalContentAlignmentChanged();
				}
			}
		}
		[Hide]
		public bool HasVerticalContentAlignment
		{
			get { return _hasVerticalContentAlignment; }
		}
		protected virtual void OnVerticalContentAlignmentChanged()
		{
			InvalidateLayout();
			ApplyContentAlignment(Content);
		}
		virtual public void ResetVerticalContentAlignment()
		{
			_verticalContentAlignment = VerticalAlignment.Stretch;
			_hasVerticalContentAlignment = false;
			OnVerticalContentAlignmentChanged();
			ApplyStyle();
		}

		/// <summary>
		/// Alignments start as Stretch without setting their explicit flags, and content starts
		/// hitable.
		/// </summary>
		public ContentControl() {
			_horizontalContentAlignment = HorizontalAlignment.Stretch;
			_verticalContentAlignment = VerticalAlignment.Stretch;
			_contentHitable = true;
		}

		protected override Float2 MeasureOverride(Float2 availableSize, MeasureFlags flags)
		{
			if (_newContent != null)
				_newContent.Measure(availableSize, flags);

			return base.MeasureOverride(availableSize, flags);
		}

		protected override Float2 ArrangeOverride(Float2 size)
		{
			// The incoming element gets the same padded box as the visual tree: for size 100x50
			// and Padding (10,5,10,5) it is placed at (10,5) with size 80x40.
			if (_newContent != null)
				_newContent.Arrange(
					new Float2(Padding.X, Padding.Y),
					size - new Float2(Padding.X, Padding.Y) - new Float2(Padding.Z, Padding.W));

			return base.ArrangeOverride(size);
		}

		protected override void OnUpdate()
		{
			base.OnUpdate();
			// The animation steps before the incoming element updates.
			if (_activeContentAnimation != null)
				_activeContentAnimation.OnUpdate();
			if (_newContent != null)
				_newContent.Update();
		}

		protected override void OnDraw(Float2 origin)
		{
			// Appearance is drawn first, so both content elements are drawn on top of it.
			DrawAppearance(origin);

			if (_activeContentAnimation != null)
				_activeContentAnimation.OnDraw();

			// NewContentFirst draws the incoming element before Content, and OldContentFirst
			// reverses that.
			if (_drawOrder == ContentDrawOrder.NewContentFirst)
			{
				if (_newContent != null)
					_newContent.Draw(origin);
				if (Content != null)
					Content.Draw(origin);
			} else {
				if (Content != null)
					Content.Draw(origin);
				if (_newContent != null)
					_newContent.Draw(origin);
			}
		}
	}
}
