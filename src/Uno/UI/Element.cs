/*
 * Serves as the abstract base for every node of the UI tree. It keeps the parent links, runs the
 * two-pass layout (Measure then Arrange), draws either straight through OnDraw or through a cached
 * offscreen framebuffer that effects then composite, and routes input events that bubble up to the
 * parent. Changes mark _layoutDirty or _visualDirty on the element and each ancestor. The root's
 * Draw() then validates layout in OnValidate before DrawInternal picks a render path. Most
 * styleable properties pair a value with a "has" flag, so a Reset method can clear an explicit
 * value and let ApplyStyle supply it again.
 */
using System;
using Uno;
using Uno.UI;
using Uno.Collections;
using Uno.UI.Transitions;
using Uno.Scenes;
using Uno;
using Uno.Graphics;
using Uno.Designer;

namespace Uno.UI
{
	/// <summary>
	/// Subclasses must implement OnDraw. INode calls arrive through OnAdded, OnRemoved and
	/// DrawNextFrame, and IUpdate calls arrive through Update and FixedUpdate.
	/// </summary>
	public abstract class Element : INode, ISelectionParent, IUpdate
	{

		/// <summary>
		/// Created on first access to Behaviors. Adding a behavior calls its Added(this), and
		/// removing it calls Removed().
		/// </summary>
		ObservableList<Behavior> _behaviors;
		[Components]
		public IList<Behavior> Behaviors
		{
			get
			{
				if (_behaviors == null)
				{
					_behaviors = new ObservableList<Behavior>(
						OnBehaviorAdded,
						OnBehaviorRemoved);
				}
				return _behaviors;
			}
		}

		void OnBehaviorAdded(Behavior b)
		{
			b.Added(this);
		}

		void OnBehaviorRemoved(Behavior b)
		{
			b.Removed();
		}

		/// <summary>
		/// The has-flag is false while no value has been set explicitly, so the first assignment
		/// always raises OnCachingModeChanged, even when the value equals the current one.
		/// </summary>
		CachingMode _cachingMode;
		bool _hasCachingMode;
		/// <summary>
		/// Offscreen target that holds this element's rendered content. It is disposed and
		/// recreated whenever the needed pixel size or the subpixel repaint offset changes.
		/// </summary>
		internal CacheFramebuffer _cacheFramebuffer;
		IVisualCache _visualCache;
		/// <summary>
		/// Subclasses return false to opt out of automatic caching. CachingMode.Always still forces
		/// a cache.
		/// </summary>
		[Hide]
		protected virtual bool PrefersCaching
		{
			[Hide]
			get
			{
				return true;
			}
		}

		[Group("Style")]
		[DesignerName("Caching mode")]
		[Advanced]
		public CachingMode CachingMode { get { return _cachingMode; }
			set
			{
				if (_hasCachingMode && _cachingMode == value) return;
				_cachingMode = value;
				_hasCachingMode = true;
				OnCachingModeChanged();
			}
		}
		protected virtual void OnCachingModeChanged()
		{
			InvalidateVisual();
		}

		public virtual void ResetCachingMode()
		{
			// Clears the explicit value before ApplyStyle, so a style can assign a value again
			// through the setter, which sets the flag once more.
			_cachingMode = CachingMode.Optimized;
			_hasCachingMode = false;
			OnCachingModeChanged();
			ApplyStyle();
		}
		/// <summary>
		/// Frame index of the last pin. Together with _visualDirty it limits a dirty cache to one
		/// repaint per frame, unless the framebuffer reports its content invalid.
		/// </summary>
		int lastRepaint;

		Float2 _cacheOrigin;
		/// <summary>
		/// Works out the texture size, allocates the framebuffer when needed, repaints it when
		/// dirty and pins it. It returns false only when the size comes out below one pixel. origin
		/// is passed by ref because it is shifted by the render-bounds offset, so that Composite
		/// places the texture where the content would have been drawn directly.
		/// </summary>
		bool PinAndValidateVisualCache(bool toTexture, ref Float2 origin)
		{
			Float2 actual = GetActualPosition(origin);
			Float2 resMul = Context.ResolutionMultiplier;
			// Fractional part of the position in device pixels, turned back into virtual units, so
			// the cached content keeps the same subpixel phase. Example: actual.X = 10.3 and
			// resMul = 2 give 20.6, fract 0.6, so 0.3.
			var pixelOffset = Math.Fract(actual * resMul) / resMul;
			var repaintOffset = pixelOffset;

			Float2 renderTexSize;
			// When clipping is on and content spills outside, the texture only covers ActualSize.
			// Otherwise it covers RenderBounds, which may start at a negative left or top.
			if (ClipToBounds && !ContainsRenderBounds)
				renderTexSize = ActualSize * resMul;
			else
			{
				Rect rb = RenderBounds;
				renderTexSize = rb.Size * resMul;

				// Floors the render-bounds top-left to whole device pixels. Example: Left = -5.5
				// and resMul = 2 give -11. repaintOffset.X becomes pixelOffset.X + 11, so the
				// content lands inside the texture, and origin.X moves by -11 to undo the shift at
				// composite time.
				var originOffset = new Float2(rb.Left, rb.Top) * resMul;
				originOffset = Math.Floor(originOffset);
				repaintOffset = pixelOffset-originOffset;
				origin += originOffset;
			}

			// Rounds up and adds one spare pixel for the fractional offset. Example: 99.2 gives
			// 100 + 1 = 101.
			int width = (int)Math.Ceil(renderTexSize.X) + 1;
			int height = (int)Math.Ceil(renderTexSize.Y) + 1;
			if (width < 1 || height < 1) return false;


			// With toTexture set, an existing framebuffer is reused whatever its size. Only a
			// missing framebuffer or a changed offset forces a new one.
			bool sizeChanged = _cacheFramebuffer == null ||
				(!toTexture && (_cacheFramebuffer.Width != width || _cacheFramebuffer.Height != height));
			bool originChanged = _cacheOrigin != repaintOffset;
			if (sizeChanged || originChanged)
			{
				if (_cacheFramebuffer != null)
					_cacheFramebuffer.Dispose();
				_cacheFramebuffer = new CacheFramebuffer(width, height,
					Graphics.Format.RGBA8888, FramebufferFlags.DepthBuffer);
				_visualDirty = true;
			}

			// Pin must be paired with UnpinVisualCache after Composite, which DrawInternal does
			// only when this method returns true.
			_cacheFramebuffer.Pin();
			// Repaints when dirty and not already pinned during this frame index, or whenever the
			// framebuffer's content is no longer valid.
			if ((_visualDirty && Context.FrameIndex != lastRepaint) || !_cacheFramebuffer.IsContentValid)
			{
				Context.PushRenderTarget(_cacheFramebuffer.Framebuffer, true);
				// Clears to fully transparent so uncovered texels do not show through when
				// composited, and resets depth to 1.
				Context.Clear(new Float4(0, 0, 0, 0), 1.0f);
				_visualDirty = false;
				// The offset actually painted with is recorded, so a later change in subpixel
				// position is detected by originChanged.
				_cacheOrigin = repaintOffset;
				OnDraw(repaintOffset);
				Context.PopRenderTarget();
			}

			lastRepaint = Context.FrameIndex;
			// Wraps the color buffer with texture coordinates spanning the whole texture, from 0
			// to 1.
			_visualCache = new VisualCache(_cacheFramebuffer.Framebuffer.ColorBuffer, new Float2(0.0f), new Float2(1.0f));
			return true;
		}
		void UnpinVisualCache()
		{
			_cacheFramebuffer.Unpin(true);
		}

		protected abstract void OnDraw(Float2 origin);

		/// <summary>
		/// Entry point for the root only: it throws when a parent exists. It flushes pending
		/// drawing, then draws at origin zero with the resolution multiplier set to AbsoluteZoom
		/// for the whole subtree.
		/// </summary>
		public void Draw()
		{
			if (ParentElement != null)
				throw new Exception("Cannot call Draw() on non-root UI Elements, call Draw(float2) instead. Parent was " + ParentElement);

			Context.Flush();
			Context.PushResolutionMultiplier(AbsoluteZoom);
			Draw(new Float2(0.0f));
			Context.PopResolutionMultiplier();
		}

		/// <summary>
		/// OnValidate does layout work only on the root. Child elements just run DrawInternal.
		/// </summary>
		public void Draw(Float2 origin)
		{
			OnValidate();
			DrawInternal(origin, false);
		}

		bool _visibleLastTime;
		/// <summary>
		/// Visible only when Visibility is Visible, the zoomed render bounds, shifted by position
		/// and origin, overlap the virtual resolution, and they span more than one unit on each
		/// axis. _actualPosition is added without zoom scaling.
		/// </summary>
		bool DetermineVisibility(Float2 origin)
		{
			if (Visibility != Visibility.Visible)
				return false;

			var rb = RenderBounds;
			var zoom = AbsoluteZoom;

			bool visible = rb.Right*zoom + _actualPosition.X + origin.X > 0.0f &&
				rb.Bottom*zoom + _actualPosition.Y + origin.Y > 0.0f &&
				rb.Left*zoom + _actualPosition.X + origin.X < Context.VirtualResolution.X &&
				rb.Top*zoom + _actualPosition.Y + origin.Y < Context.VirtualResolution.Y &&
				rb.Size.X*zoom > 1.0f &&
				rb.Size.Y*zoom > 1.0f;

			// Enter fires on each change from not visible to visible, including the first visible
			// draw, since _visibleLastTime starts false.
			if (!_visibleLastTime)
				if (visible) { _visibleLastTime = true; Enter();}

			_visibleLastTime = visible;
			return visible;
		}

		/// <summary>
		/// Number of draws since the last InvalidateVisual reset it to 0. Used as a stability
		/// measure for caching.
		/// </summary>
		int _visualValidFrames = 0;

		bool DetermineWantsToCache()
		{
			// Caching needs at least two undisturbed draws and PrefersCaching. It also needs the
			// parent to have fewer stable frames, so when parent and child have been equally
			// stable only the parent qualifies.
			var wantsToCache = _visualValidFrames > 1 &&
				(ParentElement == null || ParentElement._visualValidFrames < _visualValidFrames) &&
				PrefersCaching;

			// Skips caching when the zoomed pixel area exceeds the current render target's area.
			// Example: 2000x2000 at zoom 1 gives 4,000,000, which is more than 1920x1080 =
			// 2,073,600.
			float maxFBO = ActualSize.X*ActualSize.Y * AbsoluteZoom*AbsoluteZoom;
			if (maxFBO > (Context.RenderTarget.Size.X*Context.RenderTarget.Size.Y))
				wantsToCache = false;

			// An explicit Never or Always overrides the heuristics above. Other modes keep the
			// computed answer.
			switch (CachingMode)
			{
				case CachingMode.Never:  wantsToCache = false; break;
				case CachingMode.Always: wantsToCache = true; break;
			}

			return wantsToCache;
		}

		bool DetermineNeedsFbo()
		{
			// A framebuffer is required when opacity below 1 must be applied by compositing rather
			// than by the subclass, when effects exist, or when any transform is not identity.
			return (Opacity < 1.0f && !HandlesOpacity) || HasEffects || !IsTransformIdentity;
		}

		bool DetermineCanFbo()
		{
			// Measures the area the texture would cover, in zoomed units, and caps each side at
			// 4096.
			Float2 sz = ClipToBounds ?
				ActualSize*AbsoluteZoom : RenderBounds.Size*AbsoluteZoom;

			return sz.X <= 4096 && sz.Y <= 4096;
		}

		void DrawInternal(Float2 origin, bool toTexture)
		{
			if (!DetermineVisibility(origin)) return;
			if (_ongoingAnimation != null)
				_ongoingAnimation.OnDraw();

			bool wantsToCache = DetermineWantsToCache();
			bool needsFbo = DetermineNeedsFbo();
			bool canFbo = DetermineCanFbo();

			// Takes the framebuffer path when any reason applies and the size is allowed. If
			// pinning fails because the size is empty, nothing is drawn for this frame.
			if ((wantsToCache || needsFbo || NeedsClipping) && canFbo)
			{
				if (PinAndValidateVisualCache(toTexture, ref origin))
				{
					Composite(origin);
					UnpinVisualCache();
				}
			}
			else OnDraw(GetActualPosition(origin));

			// Counts every draw that passed the visibility test, whichever path it took.
			_visualValidFrames++;
		}

		bool _clipToBounds;
		[Advanced]
		[Group("Layout")]
		[DesignerName("Clip to bounds")]
		public virtual bool ClipToBounds
		{
			get { return _clipToBounds; }

			set
			{
				if (_clipToBounds != value)
				{
					_clipToBounds = value;
					OnClipToBoundsChanged();
				}
			}
		}

		protected virtual void OnClipToBoundsChanged()
		{
			InvalidateVisual();
		}

		/// <summary>
		/// Default bounds are the element's own rectangle at the origin. Subclasses may return
		/// larger bounds for content that spills out.
		/// </summary>
		public virtual Rect RenderBounds
		{
			get
			{
				var s = ActualSize;
				return new Rect(0, 0, s.X, s.Y);
			}
		}

		public Rect RenderBoundsWithEffects
		{
			get
			{
				// Grows the bounds by every effect that declares it extends render bounds, such as
				// one drawing outside the element.
				Rect rect = RenderBounds;
				if (HasEffects)
					foreach (var e in Effects)
						if (e.ExtendsRenderBounds)
							rect = ExpandToContain(rect, e.RenderBounds, new Float2(0.0f));
				return rect;
			}
		}

		bool ContainsRenderBounds
		{
			get
			{
				// True when the render bounds stay inside the element's own rectangle.
				Rect rb = RenderBounds;
				return rb.Left >= 0 && rb.Top >= 0 &&
					rb.Right <= ActualSize.X && rb.Bottom <= ActualSize.Y;
			}
		}

		bool NeedsClipping
		{
			get
			{
				// Clipping is only done through the framebuffer when content actually spills out
				// and ClipToBounds is on.
				return !ContainsRenderBounds && ClipToBounds;
			}
		}

		/// <summary>
		/// Builds a Rect from the smaller left and top and the larger right and bottom of a and of
		/// b shifted by bOffset.
		/// </summary>
		internal static Rect ExpandToContain(Rect a, Rect b, Float2 bOffset)
		{
			return new Rect(
				Math.Min(a.Left, b.Left + bOffset.X),
				Math.Min(a.Top, b.Top + bOffset.Y),
				Math.Max(a.Right, b.Right + bOffset.X),
				Math.Max(a.Bottom, b.Bottom + bOffset.Y)
			);
		}

		protected virtual void OnRenderBoundsChanged()
		{
			// Passes the notification up to the root, so overrides at any level see bounds changes
			// of descendants.
			if (ParentElement == null) return;
			ParentElement.OnRenderBoundsChanged();
		}

		public virtual object GetPropertyAutoValue(string propertyName)
		{
			// Base elements provide no automatic values for any property.
			return null;
		}

		ObservableList<Effect> _effects;
		[Inline]
		[Content]
		public IList<Effect> Effects
		{
			get
			{
				if (_effects == null)
					_effects = new ObservableList<Effect>(OnEffectAdded, OnEffectRemoved);
				return _effects;
			}
		}

		/// <summary>
		/// Subscribes to RenderingChanged so the effect can later trigger recomposition. Removal
		/// unsubscribes, so a removed effect no longer affects this element.
		/// </summary>
		void OnEffectAdded(Effect e)
		{
			e.Added(this);
			e.RenderingChanged += OnEffectRenderingChanged;
			InvalidateVisual();
		}

		void OnEffectRemoved(Effect e)
		{
			e.Removed(this);
			e.RenderingChanged -= OnEffectRenderingChanged;
			InvalidateVisual();
		}

		/// <summary>
		/// A change in effect rendering only alters the composited output, so the parent repaints
		/// rather than this element's own cache, and bounds are re-reported.
		/// </summary>
		void OnEffectRenderingChanged(Effect e)
		{
			InvalidateVisualComposition();
			OnRenderBoundsChanged();
		}

		[Hide]
		public bool HasEffects
		{
			get
			{
				return _effects != null && _effects.Count > 0;
			}
		}

		/// <summary>
		/// Draws underlays first, then composition effects. The default compositor runs only when
		/// no composition effect exists. Overlays are drawn last.
		/// </summary>
		void Composite(Float2 origin)
		{
			bool renderedSomething = false;

			if (HasEffects)
				foreach (var e in _effects)
					if (e.Type == EffectType.Underlay)
						e.Render(_visualCache, origin);

			if (HasEffects)
				foreach (var e in _effects)
					if (e.Type == EffectType.Composition)
					{
						e.Render(_visualCache, origin);
						renderedSomething = true;
					}

			if (!renderedSomething)
				Compositor.Singleton.Render(this, _visualCache, origin);

			if (HasEffects)
				foreach (var e in _effects)
					if (e.Type == EffectType.Overlay)
						e.Render(_visualCache, origin);
		}

		/// <summary>
		/// Both flags start true, so the first validation lays out and the first draw paints.
		/// </summary>
		bool _layoutDirty = true;
		bool _visualDirty = true;

		[Hide]
		EventHandler VisualInvalidated;

		/// <summary>
		/// Walks to the root, marking each level dirty and zeroing its stable-frame count, so
		/// ancestor caches repaint and caching heuristics start over. VisualInvalidated is raised
		/// at each level.
		/// </summary>
		public void InvalidateVisual()
		{
			var e = this;
			while (e != null)
			{
				e._visualDirty = true;
				e._visualValidFrames = 0;

				if (e.VisualInvalidated != null)
					e.VisualInvalidated(e, EventArgs.Empty);
				e = e.ParentElement;
			}
		}

		public void InvalidateVisualComposition()
		{
			// Only the parent must repaint. This element's own content, and hence its cache, is
			// unchanged.
			if (ParentElement == null) return;
			ParentElement.InvalidateVisual();
		}

		protected internal virtual void InvalidateVisualRecursively()
		{
			InvalidateVisual();
		}

		/// <summary>
		/// Marks this element and every ancestor, so the skip checks in Measure and Arrange fail
		/// and the root re-runs layout in OnValidate.
		/// </summary>
		public void InvalidateLayout()
		{
			Element e = this;
			while (e != null)
			{
				e._layoutDirty = true;
				e = e.ParentElement;
			}
		}

		protected internal virtual void InvalidateLayoutRecursively()
		{
			InvalidateLayout();
		}

		[Group("Events")]
		[Advanced]
		public event EventHandler IsEnabledChanged;

		bool _isEnabled = true;
		bool _hasIsEnabled;
		[Advanced]
		[Group("Common")]
		[DesignerName("Is enabled")]
		public bool IsEnabled
		{
			get
			{
				// An element without an explicit value inherits from its parent. A root without
				// one returns the default, true.
				if (_hasIsEnabled || ParentElement == null)
					return _isEnabled;
				return ParentElement.IsEnabled;
			}
			set
			{
				if (_hasIsEnabled && _isEnabled == value) return;
				_isEnabled = value;
				_hasIsEnabled = true;
				OnIsEnabledChanged();
			}
		}

		/// <summary>
		/// Only this element raises IsEnabledChanged. Descendants that inherit the value are not
		/// notified here.
		/// </summary>
		protected virtual void OnIsEnabledChanged()
		{
			InvalidateVisual();
			if (IsEnabledChanged != null)
				IsEnabledChanged(this, EventArgs.Empty);
		}

		public virtual void ResetIsEnabled()
		{
			_isEnabled = true;
			_hasIsEnabled = false;
			OnIsEnabledChanged();
			ApplyStyle();
		}

		bool _isHitable = true;
		bool _hasIsHitable;
		[Group("Common")]
		[Advanced]
		[DesignerName("Is hitable")]
		public bool IsHitable { get { return _isHitable; }
			set
			{
				if (_hasIsHitable && _isHitable == value) return;
				_isHitable = value;
				_hasIsHitable = true;
				OnIsHitableChanged();
			}
		}
		protected virtual void OnIsHitableChanged()
		{
		}

		public virtual void ResetIsHitable()
		{
			_isHitable = true;
			_hasIsHitable = false;
			OnIsHitableChanged();
			ApplyStyle();
		}

		public void CancelManipulation()
		{
			OnManipulationCancelled();
		}

		[Advanced]
		[Group("Events")]
		SceneEventHandler ManipulationCancelled;

		protected virtual void OnManipulationCancelled()
		{
			if (ManipulationCancelled != null)
				ManipulationCancelled(this, new SceneEventArgs(this));

			if (ParentElement != null)
				ParentElement.OnManipulationCancelled();
		}

		public void RaiseEvent(SceneEventArgs args)
		{
			// Disabled elements, and events already handled when RaiseHandledEvents is false, skip
			// every handler and are only passed up.
			if (!IsEnabled || (args.IsHandled && !RaiseHandledEvents))
			{
				BubbleEvent(args);
				return;
			}

			if (args is PointerMoveArgs) { OnPointerMove((PointerMoveArgs)args); return; }
			if (args is PointerDownArgs) { OnPointerDown((PointerDownArgs)args); return; }
			if (args is PointerUpArgs) { OnPointerUp((PointerUpArgs)args); return; }
			if (args is PointerEnterArgs) { OnPointerEnter((PointerEnterArgs)args); return; }
			if (args is PointerLeaveArgs) { OnPointerLeave((PointerLeaveArgs)args); return; }
			// A tap first cancels any manipulation on this element and all its ancestors, then
			// runs the tap handlers.
			if (args is PointerTappedArgs) {
				OnManipulationCancelled();
				OnPointerTapped((PointerTappedArgs)args); return; }
			if (args is KeyDownArgs) { OnKeyDown((KeyDownArgs)args); return; }
			if (args is KeyUpArgs) { OnKeyUp((KeyUpArgs)args); return; }
			if (args is TextInputArgs) { OnTextInput((TextInputArgs)args); return; }
			if (args is GotFocusArgs) { OnGotFocus((GotFocusArgs)args); return; }
			if (args is LostFocusArgs) { OnLostFocus((LostFocusArgs)args); return; }

			// Event types not matched above go to OnUnknownEvent, which by default just bubbles.
			OnUnknownEvent(args);
		}

		protected void BubbleEvent(SceneEventArgs args)
		{
			// Bubbles to Parent, the INode, which may not be an Element, so events can leave the
			// element tree.
			if (Parent != null)
				Parent.RaiseEvent(args);
		}

		protected virtual void OnUnknownEvent(SceneEventArgs args)
		{
			BubbleEvent(args);
		}

		protected virtual bool RaiseHandledEvents { get { return false; } }
		public void HitTest(HitTestArgs args)
		{
			// Hidden and collapsed elements, and their subtrees if subclasses recurse from
			// OnHitTest, are never hit.
			if (Visibility != Visibility.Visible) return;
			OnHitTest(args);
		}

		protected virtual void OnHitTest(HitTestArgs args)
		{
			if (HitTest(args.PointCoord))
				args.Hit(this);
		}

		protected bool IsPointInside(Float2 point)
		{
			// Converts to local coordinates, undoing ancestors, zoom and transforms, then checks
			// the point against the size, edges included.
			var p = FromAbsolute(point);
			return p.X >= 0 && p.Y >= 0 && p.X <= ActualSize.X && p.Y <= ActualSize.Y;
		}

		/// <summary>
		/// Elements with IsHitable false never report a hit, whatever the point.
		/// </summary>
		public virtual bool HitTest(Float2 point)
		{
			if (!IsHitable) return false;
			return IsPointInside(point);
		}

		[Group("Events")]
		public event PointerDownHandler PointerDown;

		protected virtual void OnPointerDown(PointerDownArgs args)
		{
			// Pointer down on a focus releaser clears focus before any handler runs.
			if (IsFocusReleaser)
				Input.FocusedObject = null;

			if (PointerDown != null) PointerDown(this, args);
			BubbleEvent(args);
		}

		[Group("Events")]
		PointerMoveHandler PointerMove;

		protected virtual void OnPointerMove(PointerMoveArgs args)
		{
			if (PointerMove != null) PointerMove(this, args);
			BubbleEvent(args);
		}

		[Group("Events")]
		public event PointerUpHandler PointerUp;

		protected virtual void OnPointerUp(PointerUpArgs args)
		{
			if (PointerUp != null) PointerUp(this, args);
			BubbleEvent(args);
		}

		[Group("Events")]
		PointerEnterHandler PointerEnter;

		protected virtual void OnPointerEnter(PointerEnterArgs args)
		{
			if (PointerEnter != null) PointerEnter(this, args);
			BubbleEvent(args);
		}

		[Group("Events")]
		PointerLeaveHandler PointerLeave;

		protected virtual void OnPointerLeave(PointerLeaveArgs args)
		{
			if (PointerLeave != null) PointerLeave(this, args);
			BubbleEvent(args);
		}

		[Group("Events")]
		PointerTappedHandler PointerTapped;

		protected virtual void OnPointerTapped(PointerTappedArgs args)
		{
			if (PointerTapped != null) PointerTapped(this, args);
			BubbleEvent(args);
		}

		[Hide]
		public bool IsFocusReleaser { get { return _isFocusReleaser; } }
		bool _isFocusReleaser;

		[Hide]
		public bool IsFocused
		{
			[Hide]
			get { return Input.FocusedObject == this; }
		}

		[Group("Events")]
		KeyDownHandler KeyDown;

		protected virtual void OnKeyDown(KeyDownArgs args)
		{
			// Key and text handlers run only on the focused element, but the event still bubbles.
			// Each ancestor then checks its own focus, so ancestors' handlers stay silent.
			if (IsFocused)
			{
				if (KeyDown != null)
					KeyDown(this, args);
			}

			BubbleEvent(args);
		}

		[Group("Events")]
		KeyUpHandler KeyUp;

		protected virtual void OnKeyUp(KeyUpArgs args)
		{
			if (IsFocused)
			{
				if (KeyUp != null)
					KeyUp(this, args);
			}

			BubbleEvent(args);
		}

		[Group("Events")]
		TextInputHandler TextInput;

		protected virtual void OnTextInput(TextInputArgs args)
		{
			if (IsFocused)
			{
				if (TextInput != null)
					TextInput(this, args);
			}

			BubbleEvent(args);
		}

		[Group("Events", -10)]
		public event SceneEventHandler GotFocus;

		protected virtual void OnGotFocus(GotFocusArgs args)
		{
			if (GotFocus != null)
				GotFocus(this, args);

			BubbleEvent(args);
		}

		[Group("Events")]
		public event SceneEventHandler LostFocus;

		protected virtual void OnLostFocus(LostFocusArgs args)
		{
			if (LostFocus != null)
				LostFocus(this, args);

			BubbleEvent(args);
		}

		public void Focus()
		{
			Input.FocusedObject = this;
		}

		/// <summary>
		/// Values attached by other code, keyed by the property handle's integer. Created on first
		/// set, and a second set for the same handle replaces the value.
		/// </summary>
		Dictionary<int, object> _extrinsicState;
		internal void SetValue(PropertyHandle prop, object val)
		{
			if (_extrinsicState == null)
				_extrinsicState = new Dictionary<int, object>();
			_extrinsicState[prop.Handle] = val;
		}

		internal bool TryGetValue(PropertyHandle prop, out object val)
		{
			if (_extrinsicState == null) { val = null; return false; }
			return _extrinsicState.TryGetValue(prop.Handle, out val);
		}

		Float2 _actualPosition;
		Float2 _actualSize;

		[Hide]
		public Float2 ActualSize { get { return _actualSize; } }

		public Float2 GetActualPosition(Float2 origin)
		{
			// Snapping uses the zoomed pixel grid, see Snap.
			if (SnapToPixels)
				return Snap(_actualPosition + origin);
			return _actualPosition + origin;
		}

		protected virtual void OnBringIntoView(Element elm)
		{
			// The request names the element to show and is raised on this element and then on
			// every ancestor, so any level, such as a scrolling container, can respond.
			if (RequestBringIntoView != null)
				RequestBringIntoView(this, new RequestBringIntoViewArgs(this, elm));

			if (ParentElement != null)
				ParentElement.OnBringIntoView(elm);
		}

		public void BringIntoView()
		{
			OnBringIntoView(this);
		}

		[Advanced]
		[Group("Events")]
		public event RequestBringIntoViewHandler RequestBringIntoView;

		float _width;
		bool _hasWidth;
		[Group("Layout")]
		public float Width { get { return _width; }
			set
			{
				// Same has-flag rule as the other properties: an equal value is ignored only once
				// Width has been set explicitly.
				if (_hasWidth && _width == value) return;
				_width = value;
				_hasWidth = true;
				OnWidthChanged();
			}
		}

		[Hide]
		public bool HasWidth { get { return _hasWidth; } }

		protected virtual void OnWidthChanged()
		{
			InvalidateLayout();
		}

		public virtual void ResetWidth()
		{
			// Reset returns to 0 with no explicit width, so Measure and Arrange fall back to
			// available or desired size.
			_width = 0;
			_hasWidth = false;
			OnWidthChanged();
			ApplyStyle();
		}

		float _height;
		bool _hasHeight;
		[Group("Layout")]
		public float Height { get { return _height; }
			set
			{
				if (_hasHeight && _height == value) return;
				_height = value;
				_hasHeight = true;
				OnHeightChanged();
			}
		}

		[Hide]
		public bool HasHeight { get { return _hasHeight; } }

		float _minWidth;
		bool _hasMinWidth;
		[Group("Layout")]
		[DesignerName("Minimum width")]
		[Advanced]
		public float MinWidth { get { return _minWidth; }
			set
			{
				if (_hasMinWidth && _minWidth == value) return;
				_minWidth = value;
				_hasMinWidth = true;
				OnMinWidthChanged();
			}
		}

		[Hide]
		public bool HasMinWidth { get { return _hasMinWidth; } }

		float _minHeight;
		bool _hasMinHeight;
		[Group("Layout")]
		[Advanced]
		[DesignerName("Minimum height")]
		public float MinHeight { get { return _minHeight; }
			set
			{
				if (_hasMinHeight && _minHeight == value) return;
				_minHeight = value;
				_hasMinHeight = true;
				OnMinHeightChanged();
			}
		}

		[Hide]
		public bool HasMinHeight { get { return _hasMinHeight; } }

		float _maxWidth;
		bool _hasMaxWidth;
		[Group("Layout")]
		[DesignerName("Maximum width")]
		[Advanced]
		public float MaxWidth { get { return _maxWidth; }
			set
			{
				if (_hasMaxWidth && _maxWidth == value) return;
				_maxWidth = value;
				_hasMaxWidth = true;
				OnMaxWidthChanged();
			}
		}

		[Hide]
		public bool HasMaxWidth { get { return _hasMaxWidth; } }

		float _maxHeight;
		bool _hasMaxHeight;
		[DesignerName("Maximum height")]
		[Group("Layout")]
		[Advanced]
		public float MaxHeight { get { return _maxHeight; }
			set
			{
				if (_hasMaxHeight && _maxHeight == value) return;
				_maxHeight = value;
				_hasMaxHeight = true;
				OnMaxHeightChanged();
			}
		}

		[Hide]
		public bool HasMaxHeight { get { return _hasMaxHeight; } }

		HorizontalAlignment _horizontalAlignment = HorizontalAlignment.Stretch;
		bool _hasHorizontalAlignment;
		[DesignerName("Horizontal alignment")]
		[Group("Layout")]
		public HorizontalAlignment HorizontalAlignment { get { return _horizontalAlignment; }
			set
			{
				if (_hasHorizontalAlignment && _horizontalAlignment == value) return;
				_horizontalAlignment = value;
				_hasHorizontalAlignment = true;
				OnHorizontalAlignmentChanged();
			}
		}

		VerticalAlignment _verticalAlignment = VerticalAlignment.Stretch;
		bool _hasVerticalAlignment;
		[DesignerName("Vertical alignment")]
		[Group("Layout")]
		public VerticalAlignment VerticalAlignment { get { return _verticalAlignment; }
			set
			{
				if (_hasVerticalAlignment && _verticalAlignment == value) return;
				_verticalAlignment = value;
				_hasVerticalAlignment = true;
				OnVerticalAlignmentChanged();
			}
		}

		Visibility _visibility;
		bool _hasVisibility;
		[Group("Layout")]
		[DesignerName("Visibility")]
		public Visibility Visibility { get { return _visibility; }
			set
			{
				if (_hasVisibility && _visibility == value) return;
				_visibility = value;
				_hasVisibility = true;
				OnVisibilityChanged();
			}
		}

		Float4 _margin;
		bool _hasMargin;
		[Thickness]
		[Group("Layout")]
		[DesignerName("Margin")]
		public Float4 Margin {
			get { return _margin; }
			set
			{
				if (_hasMargin && _margin == value) return;
				_margin = value;
				_hasMargin = true;
				OnMarginChanged();
			}
		}

		[Hide]
		public bool HasMargin { get { return _hasMargin; } }

		Float4 _padding;
		bool _hasPadding;
		[DesignerName("Padding")]
		[Group("Layout")]
		[Thickness]
		[Advanced]
		public Float4 Padding
		{
			get { return _padding; }
			set
			{
				if (_hasPadding && _padding == value) return;
				_padding = value;
				_hasPadding = true;
				OnPaddingChanged();
			}
		}
		[Hide]
		public bool HasPadding { get { return _hasPadding; } }

		Float2 _desiredSize;
		Float2 _desiredSizeWithMargin;
		[Hide]
		public Float2 DesiredSize
		{
			get { return _desiredSize; }
			// The private setter also stores the size with margin that the parent uses. Collapsed
			// elements report zero. Example: desired (100,50) with margin (5,10,5,10) gives
			// (110,70).
			private set
			{
				_desiredSize = value;
				if (Visibility == Visibility.Collapsed)
					_desiredSizeWithMargin = new Float2(0.0f);
				else
				{
					var m = Margin;
					_desiredSizeWithMargin =
						value
						+ new Float2(m.X, m.Y)
						+ new Float2(m.Z, m.W);
				}
			}
		}

		[Hide]
		protected internal Float2 DesiredSizeWithMargin { get { return _desiredSizeWithMargin; } }
		bool _snapToPixels;
		[Advanced]
		[DesignerName("Snap to pixels")]
		[Group("Layout")]
		public bool SnapToPixels { get { return _snapToPixels; } }

		bool _cachedIsKeyboardVisible;

		static bool _autoKeyboardCompensation;
		public static bool AutoKeyboardCompensation { get { return _autoKeyboardCompensation; } }

		Float2 _measureSizeCache;
		MeasureFlags _measureFlagsCache;
		/// <summary>
		/// Works out DesiredSize from available space, margin, explicit size, padding and min/max
		/// limits. Example: available (300,200), margin 10 on each side gives (280,180). Padding 5
		/// on each side gives MeasureOverride (270,170), and (10,10) is added back to its result.
		/// </summary>
		public void Measure(Float2 availableSize, MeasureFlags flags)
		{
			// Check for collapsed (cannot be made unhidden by parent)
			if (Visibility == Visibility.Collapsed)
			{
				DesiredSize = new Float2(0);
				return;
			}

			// Try to skip
			if (!_layoutDirty && availableSize.X == _measureSizeCache.X &&
				availableSize.Y == _measureSizeCache.Y &&
				_measureFlagsCache == flags)
				return;

			// Not possible to skip, set up for next round
			_measureSizeCache = availableSize;
			_measureFlagsCache = flags;
			_layoutDirty = true;

			// Set up variables (depends on scaling)
			if (ParentElement == null) availableSize /= AbsoluteZoom;

			// Align constraints must overule parent constraints
			if (HorizontalAlignment != HorizontalAlignment.Stretch)
				flags |= MeasureFlags.UseMinimumHorizontal;
			if (VerticalAlignment != VerticalAlignment.Stretch)
				flags |= MeasureFlags.UseMinimumVertical;

			// Margin
			Float4 M = Margin;

			// Adjust to content area
			availableSize -= new Float2(M.X, M.Y) + new Float2(M.Z, M.W);

			// Explicit size
			if (HasWidth)
			{
				// An explicit width replaces the available width and clears the stretched flag,
				// since the element no longer fills its slot.
				availableSize.X = Width;
				flags &= ~MeasureFlags.StretchedHorizontal;
			}
			if (HasHeight)
			{
				availableSize.Y = Height;
				flags &= ~MeasureFlags.StretchedVertical;
			}

			// Padding lets Element calculate desired size
			Float4 P = Padding;
			Float2 spacing = new Float2(P.X, P.Y) + new Float2(P.Z, P.W);
			var desiredSize = MeasureOverride(availableSize - spacing, flags) + spacing;

			// Explicit size overrules
			if (HasWidth) desiredSize.X = Width;
			if (HasHeight) desiredSize.Y = Height;

			// Constraints on bounds
			if (HasMinWidth) desiredSize.X = Math.Max(MinWidth, desiredSize.X);
			if (HasMinHeight) desiredSize.Y = Math.Max(MinHeight, desiredSize.Y);
			if (HasMaxWidth) desiredSize.X = Math.Min(MaxWidth, desiredSize.X);
			if (HasMaxHeight) desiredSize.Y = Math.Min(MaxHeight, desiredSize.Y);

			// Snap to pixels
			if (SnapToPixels)
				desiredSize = Snap(desiredSize);

			// Store
			this.DesiredSize = desiredSize;

		}

		/// <summary>
		/// On each axis with a UseMinimum flag, the available size drops to 0, so the content size
		/// is used. Other axes take at least the available size. Example: available (200,100),
		/// content (50,30), UseMinimumHorizontal gives (50,100).
		/// </summary>
		protected Float2 ApplyMinSize(Float2 availableSize, Float2 contentSize, MeasureFlags flags)
		{
			if ((flags & MeasureFlags.UseMinimumHorizontal) == MeasureFlags.UseMinimumHorizontal)
				availableSize.X = 0;
			if ((flags & MeasureFlags.UseMinimumVertical) == MeasureFlags.UseMinimumVertical)
				availableSize.Y = 0;
			return Math.Max(availableSize, contentSize);
		}

		/// <summary>
		/// With no content, the default fills the available space except on minimum-flagged axes,
		/// where it becomes 0.
		/// </summary>
		protected virtual Float2 MeasureOverride(Float2 availableSize, MeasureFlags flags)
		{
			return ApplyMinSize(availableSize, new Float2(0), flags);
		}

		Float2 _positionCache;
		Float2 _arrangeSizeCache;
		/// <summary>
		/// Places the element inside the given slot. It skips when nothing is dirty and the slot is
		/// unchanged. Otherwise it sizes the content, runs ArrangeOverride, aligns the result
		/// within the space left after margin, and stores position and size through
		/// PerformPlacement.
		/// </summary>
		public void Arrange(Float2 position, Float2 availableSize)
		{
			// Try to skip
			if (!_layoutDirty &&
				position.X == _positionCache.X &&
				position.Y == _positionCache.Y &&
				availableSize.X == _arrangeSizeCache.X &&
				availableSize.Y == _arrangeSizeCache.Y)
				return;

			// Not possible to skip, set up for next round
			_positionCache = position;
			_arrangeSizeCache = availableSize;

			// Set up variables (depends on scaling)
			if (ParentElement == null)
			{
				position /= AbsoluteZoom;
				availableSize /= AbsoluteZoom;
			}

			Float4 M = Margin;
			// Clamped at zero so a margin larger than the slot cannot give negative sizes.
			Float2 availableSizeWithoutMargin = Math.Max(
				new Float2(0.0f),
				availableSize - new Float2(M.X, M.Y) - new Float2(M.Z, M.W)
			);
			Float2 contentSize = availableSizeWithoutMargin;
			// Non-stretch alignments use the measured DesiredSize, which includes padding but not
			// margin, so Measure must have run first.
			if (HorizontalAlignment != HorizontalAlignment.Stretch) contentSize.X = DesiredSize.X;
			if (VerticalAlignment != VerticalAlignment.Stretch) contentSize.Y = DesiredSize.Y;
			if (HasWidth) contentSize.X = Width;
			if (HasHeight) contentSize.Y = Height;

			Float2 arranged = new Float2(0);
			if (Visibility != Visibility.Collapsed)
				arranged = ArrangeOverride(contentSize);

			position.X += M.X;
			switch (HorizontalAlignment)
			{
				// Stretch still centres content that came out smaller, but never shifts it left.
				// Example: available 200, arranged 120 gives +40. Center can shift left when
				// content is larger. Right gives available minus arranged, and Left adds nothing.
				case HorizontalAlignment.Stretch: position.X += Math.Max(0.0f, (availableSizeWithoutMargin.X - arranged.X) * 0.5f); break;
				case HorizontalAlignment.Center: position.X += (availableSizeWithoutMargin.X - arranged.X) * 0.5f; break;
				case HorizontalAlignment.Right: position.X += availableSizeWithoutMargin.X - arranged.X; break;
			}

			position.Y += M.Y;
			switch (VerticalAlignment)
			{
				case VerticalAlignment.Stretch: position.Y += Math.Max(0.0f, (availableSizeWithoutMargin.Y - arranged.Y) * 0.5f); break;
				case VerticalAlignment.Center: position.Y += (availableSizeWithoutMargin.Y - arranged.Y) * 0.5f; break;
				case VerticalAlignment.Bottom: position.Y += availableSizeWithoutMargin.Y - arranged.Y; break;
			}

			PerformPlacement(position, arranged);
			// Only Arrange clears the layout flag. Measure alone leaves it set.
			_layoutDirty = false;
		}

		protected virtual Float2 ArrangeOverride(Float2 avsize)
		{
			return avsize;
		}

		/// <summary>
		/// Resolves through the ancestors first, with the root dividing by zoom. It then subtracts
		/// this element's position and undoes its transform about the element's centre, dividing by
		/// W for projective matrices.
		/// </summary>
		public virtual Float2 FromAbsolute(Float2 absolutePoint)
		{
			if (ParentElement == null) absolutePoint /= AbsoluteZoom;
			else absolutePoint = ParentElement.FromAbsolute(absolutePoint);

			absolutePoint -= _actualPosition;
			if (!IsTransformIdentity)
			{
				absolutePoint -= ActualSize / 2.0f;
				Float4 p = Vector.Transform(
					new Float4(absolutePoint, 0, 1),
					Matrix.Invert(TransformMatrix));
				absolutePoint = new Float2(p.X, p.Y) / p.W;
				absolutePoint += ActualSize / 2.0f;
			}
			return absolutePoint;
		}

		/// <summary>
		/// Reverses FromAbsolute: it applies the transform about the centre, adds position, then
		/// hands the point to the ancestors, with the root multiplying by zoom.
		/// </summary>
		public virtual Float2 ToAbsolute(Float2 localPoint)
		{
			if (!IsTransformIdentity)
			{
				localPoint -= ActualSize / 2.0f;
				Float4 p = Vector.Transform(
					new Float4(localPoint, 0, 1),
					TransformMatrix);
				localPoint = new Float2(p.X, p.Y) / p.W;
				localPoint += ActualSize / 2.0f;
			}
			localPoint += _actualPosition;

			if (ParentElement == null) localPoint *= AbsoluteZoom;
			else localPoint = ParentElement.ToAbsolute(localPoint);
			return localPoint;
		}

		protected void PerformPlacement(Float2 position, Float2 size)
		{
			// Negative sizes are clamped to zero. A size change repaints this element, and because
			// the position is stored there too, the second check then does not also fire.
			Float2 nsize = Math.Max(size, new Float2(0.0f));
			if (_actualSize.X != nsize.X || _actualSize.Y != nsize.Y)
			{
				_actualSize = nsize;
				_actualPosition = position;

				InvalidateVisual();
				OnRenderBoundsChanged();
			}
			// A move alone keeps this element's content, so only the parent that composites it
			// repaints.
			if (_actualPosition.X != position.X || _actualPosition.Y != position.Y)
			{
				_actualPosition = position;

				if (ParentElement != null)
					ParentElement.InvalidateVisual();

				OnRenderBoundsChanged();
			}
		}

		Float2 cachedRenderTargetSize;
		/// <summary>
		/// Runs layout only on the root. It forces a relayout when the render target size or
		/// on-screen keyboard visibility changed since the last call.
		/// </summary>
		void OnValidate()
		{
			if (ParentElement != null)
				return;

			if (cachedRenderTargetSize.X != Context.RenderTarget.Size.X ||
				cachedRenderTargetSize.Y != Context.RenderTarget.Size.Y ||
				_cachedIsKeyboardVisible != Environment.IsOnscreenKeyboardVisible)
			{
				cachedRenderTargetSize = Context.RenderTarget.Size;
				_cachedIsKeyboardVisible = Environment.IsOnscreenKeyboardVisible;
				InvalidateLayout();
			}

			if (_layoutDirty)
			{
				Float2 availableSpace = Context.RenderTarget.Size;
				Float2 pos = new Float2(0);

				// Offscreen keyboard or status bar
				if (Context.RenderTarget == Application.Current.GraphicsContext.Backbuffer)
				{
					pos = new Float2(0.0f,
						Environment.StatusbarSize.Y);
					availableSpace -= pos;
					if (AutoKeyboardCompensation)
						availableSpace -= new Float2(0.0f, 
							Environment.OnscreenKeyboardSize.Y);
				}

				// The root measures with Fill and is then arranged at the offset computed above.
				Measure(availableSpace,
					MeasureFlags.Fill);
				Arrange(pos, availableSpace);
			}
		}

		protected virtual void OnHeightChanged()
		{
			InvalidateLayout();
		}

		public virtual void ResetHeight()
		{
			_height = 0;
			_hasHeight = false;
			OnHeightChanged();
			ApplyStyle();
		}

		protected virtual void OnMinWidthChanged()
		{
			InvalidateLayout();
		}

		public virtual void ResetMinWidth()
		{
			_minWidth = 0;
			_hasMinWidth = false;
			OnMinWidthChanged();
			ApplyStyle();
		}

		protected virtual void OnMinHeightChanged()
		{
			InvalidateLayout();
		}

		public virtual void ResetMinHeight()
		{
			_minHeight = 0;
			_hasMinHeight = false;
			OnMinHeightChanged();
			ApplyStyle();
		}

		protected virtual void OnMaxWidthChanged()
		{
			InvalidateLayout();
		}

		public virtual void ResetMaxWidth()
		{
			_maxWidth = 0;
			_hasMaxWidth = false;
			OnMaxWidthChanged();
			ApplyStyle();
		}

		protected virtual void OnMaxHeightChanged()
		{
			InvalidateLayout();
		}

		public virtual void ResetMaxHeight()
		{
			_maxHeight = 0;
			_hasMaxHeight = false;
			OnMaxHeightChanged();
			ApplyStyle();
		}

		protected virtual void OnHorizontalAlignmentChanged()
		{
			InvalidateLayout();
		}

		public virtual void ResetHorizontalAlignment()
		{
			_horizontalAlignment = HorizontalAlignment.Stretch;
			_hasHorizontalAlignment = false;
			OnHorizontalAlignmentChanged();
			ApplyStyle();
		}

		protected virtual void OnVerticalAlignmentChanged()
		{
			InvalidateLayout();
		}

		public virtual void ResetVerticalAlignment()
		{
			_verticalAlignment = VerticalAlignment.Stretch;
			_hasVerticalAlignment = false;
			OnVerticalAlignmentChanged();
			ApplyStyle();
		}

		/// <summary>
		/// Visibility affects both drawing and space taken, since collapsed elements measure as
		/// zero.
		/// </summary>
		protected virtual void OnVisibilityChanged()
		{
			InvalidateVisual();
			InvalidateLayout();
		}

		public virtual void ResetVisibility()
		{
			_visibility = Visibility.Visible;
			_hasVisibility = false;
			OnVisibilityChanged();
			ApplyStyle();
		}

		protected virtual void OnMarginChanged()
		{
			InvalidateLayout();
		}

		public virtual void ResetMargin()
		{
			_margin = new Float4(0);
			_hasMargin = false;
			OnMarginChanged();
			ApplyStyle();
		}

		/// <summary>
		/// Padding changes content placement inside the element as well as its size, so both
		/// repaint and relayout are needed.
		/// </summary>
		protected virtual void OnPaddingChanged()
		{
			InvalidateVisual();
			InvalidateLayout();
		}

		public virtual void ResetPadding()
		{
			_padding = new Float4(0);
			_hasPadding = false;
			OnPaddingChanged();
			ApplyStyle();
		}

		[Group("Events")]
		public event EventHandler Updated;

		int frameIndex;

		/// <summary>
		/// Runs once per Context.FrameIndex. OnInitialize runs while frameIndex is still 0, before
		/// an update has recorded a frame. The running transition animation is advanced before
		/// OnUpdate and the Updated event.
		/// </summary>
		public void Update()
		{
			if (frameIndex == 0)
				OnInitialize();
			if (frameIndex == Context.FrameIndex)
				return;
			frameIndex = Context.FrameIndex;

			if (_ongoingAnimation != null)
				_ongoingAnimation.OnUpdate();

			OnUpdate();

			if (Updated != null)
				Updated(this, new SceneEventArgs(this));
		}

		/// <summary>
		/// The default initialization applies styles from this element, its ancestors and
		/// DefaultStyle.
		/// </summary>
		protected virtual void OnInitialize()
		{
			ApplyStyle();
		}

		protected virtual void OnUpdate()
		{
		}

		public void FixedUpdate()
		{
		}

		public Element ParentElement { [Hide] get { return _elementParent; } }
		Element _elementParent;

		[Hide]
		ISelectionParent ISelectionParent.SelectionParent
		{
			// Reports the parent as selection parent only when this element is the parent
			// Control's Appearance.
			get { return (_elementParent as Control)?.Appearance == this ? _elementParent : null; }
		}

		INode _parent;
		bool _isAppearance;
		public INode Parent { [Hide] get { return _parent; } }
		/// <summary>
		/// The flag is set after OnAdded, so overrides of OnAdded still see _isAppearance as false.
		/// </summary>
		protected internal void OnAddedAsAppearance(Element parent)
		{
			OnAdded(parent);
			_isAppearance = true;
		}
		/// <summary>
		/// An element can have only one parent. When the parent is not an Element, _elementParent
		/// stays null and this element acts as a root for layout, zoom and Draw().
		/// </summary>
		protected virtual void OnAdded(INode parent)
		{
			if (_parent != null)
				throw new Exception("Element already has a parent");
			_parent = parent;
			_elementParent = parent as Element;
			InvalidateLayout();
			InvalidateVisual();
			OnRenderBoundsChanged();
		}

		protected virtual void OnRemoved(INode parent)
		{
			// Must be removed from the same parent it was added to. Invalidation runs before the
			// links are cleared, so the old ancestors are marked dirty.
			if (_parent != parent)
				throw new Exception();
			InvalidateLayout();
			InvalidateVisual();
			_parent = null;
			_isAppearance = false;
			_elementParent = null;
		}

		void INode.OnAdded(INode parent)
		{
			OnAdded(parent);
		}
		void INode.OnRemoved(INode parent)
		{
			OnRemoved(parent);
		}

		public virtual bool Traverse(System.Predicate<INode> visit)
		{
			// Visits only this element and returns false when visit is null. Containers may
			// override it to include children.
			return visit != null && visit(this);
		}

		/// <summary>
		/// Subclasses that apply Opacity themselves return true, so opacity alone does not force a
		/// framebuffer.
		/// </summary>
		protected virtual bool HandlesOpacity { get { return false; } }

		float _opacity = 1;
		bool _hasOpacity;
		[Extension]
		[Group("Style")]
		[DesignerName("Opacity")]
		[Range(0.0f, 1.0f)]
		public float Opacity { get { return _opacity; }
			set
			{
				if (_hasOpacity && _opacity == value)
					return;
				_opacity = value;
				_hasOpacity = true;
				OnOpacityChanged();
			}
		}

		protected virtual void OnOpacityChanged()
		{
			// Repaints this element and its parent, which composites it with the new opacity.
			InvalidateVisual();
			InvalidateVisualComposition();
		}

		public virtual void ResetOpacity()
		{
			_opacity = 1;
			_hasOpacity = false;
			OnOpacityChanged();
			ApplyStyle();
		}

		static Style _defaultStyle;
		[Bootstrap("Lorsara.UIThemes.MobileBlue.DefaultStyle")]
		public static Style DefaultStyle
		{
			[Bootstrap("Lorsara.UIThemes.MobileBlue.DefaultStyle")]
			get { return _defaultStyle; }
			[Bootstrap("Lorsara.UIThemes.MobileBlue.DefaultStyle")]
			set { _defaultStyle = value; }
		}

		Style _style;
		[Content]
		[Advanced]
		[Group("Style")]
		public Style Style { get { return _style; } }

		internal void ApplyStyle()
		{
			ApplyStyle(this);
		}
		public void ApplyStyle(object target)
		{
			OnApplyStyle(target);
		}
		/// <summary>
		/// Applies this element's Style first, then asks Parent to do the same. DefaultStyle is
		/// applied only where there is no parent Element.
		/// </summary>
		protected virtual void OnApplyStyle(object target)
		{
			if (Style != null)
				Style.Apply(target);
			if (Parent != null)
				Parent.ApplyStyle(target);
			if (ParentElement == null)
				if (DefaultStyle != null)
					DefaultStyle.Apply(target);
		}

		ObservableList<ITransform> _transforms;
		[Inline]
		[Content]
		public IList<ITransform> Transforms
		{
			get
			{
				if (_transforms == null)
					_transforms = new ObservableList<ITransform>(OnTransformAdded, OnTransformRemoved);
				return _transforms;
			}
		}

		/// <summary>
		/// Subscribes to later matrix changes and handles the addition itself as one: cache
		/// cleared, repaint requested.
		/// </summary>
		void OnTransformAdded(ITransform t)
		{
			t.MatrixChanged += OnMatrixChanged;
			OnMatrixChanged(t);
		}

		void OnTransformRemoved(ITransform t)
		{
			t.MatrixChanged -= OnMatrixChanged;
			OnMatrixChanged(t);
		}

		public bool HasTransform
		{
			get { return _transforms != null && _transforms.Count > 0; }
		}

		public bool IsTransformIdentity
		{
			get
			{
				// Identity when there are no transforms or every transform reports identity. This
				// avoids the framebuffer path and the matrix inversion in FromAbsolute.
				if (!HasTransform) return true;
				for (int i = 0; i < _transforms.Count; i++)
					if (!_transforms[i].IsIdentity) return false;
				return true;
			}
		}

		object _matrixCache;
		/// <summary>
		/// Multiplies the transforms in list order, starting from identity. OnMatrixChanged clears
		/// _matrixCache whenever any transform changes.
		/// </summary>
		public Float4x4 TransformMatrix
		{
			get
			{
				if (_matrixCache != null) return (Float4x4)_matrixCache;
				Float4x4 m = Float4x4.Identity;
				if (HasTransform)
				{
					for (int i = 0; i < _transforms.Count; i++)
						m = Matrix.Mul(m, _transforms[i].Matrix);
				}
				return m;
			}
		}

		void OnMatrixChanged(ITransform t)
		{
			_matrixCache = null;
			InvalidateVisual();
		}

		IEnterLeaveTransition _enterTransition;
		[Inline]
		[Group("Transitions")]
		[DesignerName("Enter transition")]
		public IEnterLeaveTransition EnterTransition { get { return _enterTransition; }
			set
			{
				_enterTransition = value;
				OnEnterTransitionChanged();
			}
		}
		protected virtual void OnEnterTransitionChanged()
		{

		}

		public virtual void ResetEnterTransition()
		{
			_enterTransition = null;
			OnEnterTransitionChanged();
			ApplyStyle();
		}
		IEnterLeaveTransition _leaveTransition;
		protected virtual void OnLeaveTransitionChanged()
		{

		}

		public virtual void ResetLeaveTransition()
		{
			_leaveTransition = null;
			OnLeaveTransitionChanged();
			ApplyStyle();
		}

		ITransitionAnimation _ongoingAnimation;
		void EnterDone()
		{
			_ongoingAnimation = null;
		}

		/// <summary>
		/// Starts the enter animation only when none is running and an EnterTransition is set.
		/// EnterDone clears it, which allows a later Enter.
		/// </summary>
		protected virtual void OnEnter()
		{
			if (_ongoingAnimation != null)
				return;

			if (EnterTransition == null)
				return;

			_ongoingAnimation = EnterTransition.BeginNew(this, EnterLeaveDirection.Enter, EnterDone);
		}

		public void Enter()
		{
			OnEnter();
		}

		/// <summary>
		/// Requests another frame while either layout or visuals are dirty.
		/// </summary>
		bool INode.DrawNextFrame { get { return _visualDirty || _layoutDirty; } }

		#region Snap to pixels

		/// <summary>
		/// Rounds to the device pixel grid. Example: zoom 2 and p 10.3 give 20.6, rounded to 21, so
		/// 10.5.
		/// </summary>
		Float2 Snap(Float2 p)
		{
			return Math.Round(p * AbsoluteZoom) / AbsoluteZoom;
		}
		#endregion

		bool _autoPPI = true;
		[Group("Layout")]
		[DesignerName("Auto PPI compensation")]
		[Advanced]
		public bool AutoPPICompensation { get { return _autoPPI; } }

		float _rootZoom = 1.0f;
		[DesignerName("Root zoom")]
		[Group("Layout")]
		[Interval(0.1f)]
		[Advanced]
		public float RootZoom { get { return _rootZoom; } }

		[Hide]
		public float AbsoluteZoom {
			get
			{
				// Zoom is set at the root: RootZoom, multiplied by the screen PPI factor when
				// AutoPPICompensation is on. Every descendant uses the root's value.
				if (ParentElement != null) return ParentElement.AbsoluteZoom;
				return AutoPPICompensation ? RootZoom * Environment.ScreenPPIZoomMultiplier : RootZoom;
			}
		}
	}
}
