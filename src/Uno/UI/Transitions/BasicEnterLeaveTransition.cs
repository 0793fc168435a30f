using System;
using Uno.UI;
using Uno.Collections;
using Uno.Drawing;

namespace Uno.UI.Transitions
{
	using Uno.Animations;
	using Uno.Designer;

	/** A basic enter leave scene transition that transforms the scene
	elements' transform, opacity and color. */
	public class BasicEnterLeaveTransition : IEnterLeaveTransition
	{
		Float2 _translation;
		[DesignerName("Size relative translation")]
		[Group("Translation")]
		/** If `true` the translation is done relative to the elements' sizes. */
		public bool SizeRelativeTranslation { get { return _sizeRelativeTranslation; } }
		bool _sizeRelativeTranslation;
		[DesignerName("Translation easing")]
		[Group("Translation")]
		/** Easing for the translation animation. */
		public Easing TranslationEasing { get { return _translationEasing; } }
		Easing _translationEasing;

		float _rotation;
		[DesignerName("Rotation easing")]
		[Group("Rotation")]
		/** Easing for the rotation animation. */
		public Easing RotationEasing { get { return _rotationEasing; } }
		Easing _rotationEasing;

		Float2 _scale;
		[DesignerName("Scale easing")]
		[Group("Scaling")]
		/** Easing for the scaling animation. */
		public Easing ScaleEasing { get { return _scaleEasing; } }
		Easing _scaleEasing;

		float _opacity;
		[DesignerName("Opacity easing")]
		[Group("Opacity")]
		/** Easing for the opacity animation */
		public Easing OpacityEasing { get { return _opacityEasing; } }
		Easing _opacityEasing;

		float _duration;
		[DesignerName("Duration")]
		/** Animation duration, in seconds. */
		public float Duration
		{
			get { return _duration; }
			set
			{
				if (_duration != value)
				{
					_duration = value;
					OnPreview();
				}
			}
		}

		[DesignerName("Delay")]
		float _Delay;
		[DesignerName("Delay")]
		/** Animation delay, in seconds. If {DelayByIndex} then delay this by the index.*/
		public float Delay
		{
			get { return _Delay; }
		}

		[DesignerName("Delay by index")]
		bool _DelayByIndex;
		[DesignerName("Delay by index")]
		/** If `true` the delay is multiplied by the element's index in its parent panel.*/
		public bool DelayByIndex
		{
			get { return _DelayByIndex; }
		}

		/** The initial target translation, before translation easing. */
		[Group("Translation")]
		public Float2 Translation { get { return _translation; } }

		/** The target change in orientation, in radians. */
		[Group("Rotation")]
		public float Rotation { get { return _rotation; } }

		/** The initial scale value before scale easing is applied. */
		[DesignerName("Scale")]
		[Group("Scaling")]
		public Float2 Scale
		{
			get { return _scale; }
			set
			{
				if (_scale != value)
				{
					_scale = value;
					OnPreview();
				}
			}
		}

		/**The initial target opacity value opacity easing is applied to. */
		[Group("Opacity")]
		public float Opacity { get { return _opacity; } }

		/// <summary>
		/// Defaults: unit scale and 0.4 s; with zero translation, rotation and opacity targets the
		/// default is a plain fade.
		/// </summary>
		public BasicEnterLeaveTransition()
		{
			Scale = new Float2(1);
			Duration = 0.4f;
		}

		public event Action<IEnterLeaveTransition> Preview;

		void OnPreview()
		{
		}

		public ITransitionAnimation BeginNew(Element elm, EnterLeaveDirection direction, Action completedCallback)
		{
			return new BasicEnterLeaveAnimation(this, elm, direction, completedCallback);
		}
	}

	/// <summary>
	/// One run of a transition on one element; adds its own Transform2D on first draw and removes
	/// it in Done.
	/// </summary>
	class BasicEnterLeaveAnimation : ITransitionAnimation
	{
		readonly BasicEnterLeaveTransition _transition;
		readonly Element _elm;
		readonly Action _completedCallback;
		EnterLeaveDirection _direction;
		bool _firstDraw = true;
		Transform2D _transform;
		double _startTime;
		Float2 _startTranslation;
		Float2 _targetTranslation;
		float _startOpacity;
		float _targetOpacity;
		float _startRotation;
		float _targetRotation;
		Float2 _startScale;
		Float2 _targetScale;

		void Swap<T>(ref T a, ref T b)
		{
			var c = a;
			a = b;
			b = c;
		}

		public void OnDraw()
		{
			// Values are read on first draw, not at creation, so ActualSize and Opacity are
			// current then.
			if (_firstDraw)
			{
				_elm.Transforms.Add(_transform = new Transform2D());
				_startTranslation = new Float2(0, 0);
				_targetTranslation = _transition.Translation;
				if (_transition.SizeRelativeTranslation)
					_targetTranslation = _transition.Translation * _elm.ActualSize;
				_startOpacity = _elm.Opacity;
				_targetOpacity = _transition.Opacity;
				_startRotation = 0;
				_targetRotation = _transition.Rotation;
				_startScale = new Float2(1);
				_targetScale = _transition.Scale;

				// If entering, swap start and target
				if (_direction == EnterLeaveDirection.Enter)
				{
					// Entering plays the leave animation reversed: it begins at the transition's
					// values and ends at the element's own.
					Swap(ref _targetTranslation, ref _startTranslation);
					Swap(ref _targetOpacity, ref _startOpacity);
					Swap(ref _targetRotation, ref _startRotation);
					Swap(ref _targetScale, ref _startScale);
				}
				_firstDraw = false;
				Panel p = _elm.Parent as Panel;
				// DelayByIndex scales the delay by child index: 0.1 s at index 3 waits 0.3 s;
				// without a Panel parent the plain delay applies.
				float delay = _transition.Delay * (_transition.DelayByIndex && p != null ? p.Children.IndexOf(_elm) : 1);
				_startTime = Time.FrameTimeDouble + delay;
			}
			// Progress is elapsed time over Duration, clamped to 0..1; 0.2 s into 0.4 s gives 0.5,
			// and during the delay t clamps to 0.
			var t = (float)(Time.FrameTimeDouble - _startTime);
			t /= _transition.Duration;
			t = Math.Clamp(t, 0, 1);
			_transform.Translation = _startTranslation + (_targetTranslation - _startTranslation) * EasingFunctions.FromEasing(_transition.TranslationEasing)(t);
			_transform.Rotation = _startRotation + (_targetRotation - _startRotation) * EasingFunctions.FromEasing(_transition.RotationEasing)(t);
			_transform.Scale = _startScale + (_targetScale - _startScale) * EasingFunctions.FromEasing(_transition.ScaleEasing)(t);
			_elm.Opacity = _startOpacity + (_targetOpacity - _startOpacity) * EasingFunctions.FromEasing(_transition.OpacityEasing)(t);
			// Exact comparison works because the clamp yields 1 once Duration has elapsed.
			if (t == 1)
				Done();
		}

		/// <summary>
		/// The element keeps its final opacity, which is set directly rather than on the removed
		/// transform.
		/// </summary>
		void Done()
		{
			if (_transform != null)
				_elm.Transforms.Remove(_transform);
			if (_completedCallback != null)
				_completedCallback();
		}

		public void OnAbort()
		{
			// Before the first draw nothing was added, so abort only signals completion; of the
			// snapped values, only opacity outlasts Done.
			if (!_firstDraw)
			{
				//jump to target
				_transform.Translation = _targetTranslation;
				_transform.Rotation = _targetRotation;
				_transform.Scale = _targetScale;
				_elm.Opacity = _targetOpacity;
			}
			Done();
		}

		/// <summary>
		/// Transforms change every frame, so composition is invalidated on each update.
		/// </summary>
		public void OnUpdate()
		{
			//we are animating transforms
			_elm.InvalidateVisualComposition();
		}

		public BasicEnterLeaveAnimation(BasicEnterLeaveTransition transition, Element elm, EnterLeaveDirection direction, Action completedCallback)
		{
			_transition = transition;
			_elm = elm;
			_direction = direction;
			_completedCallback = completedCallback;
		}
	}
}
