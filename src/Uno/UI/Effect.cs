/*
 * Base for effects drawn with an element, with the kind given by Type. An effect is bound to at
 * most one element at a time. Added throws if it is already bound, and Removed clears the link
 * whichever element is passed. Subclasses call OnRenderingChanged to raise RenderingChanged.
 */
namespace Uno.UI
{
	public enum EffectType
	{
		Underlay,
		Composition,
		Overlay
	}

	public abstract class Effect
	{
		Element _element;
		public Element Element
		{
			get { return _element; }
		}

		public event Action<Effect> RenderingChanged;

		public abstract EffectType Type { get; }

		public virtual bool ExtendsRenderBounds
		{
			get { return false; }
		}

		public virtual Rect RenderBounds
		{
			// Needs a bound element; before Added the element is null.
			get { return _element.RenderBounds; }
		}

		public void Added(Element element)
		{
			if (_element != null)
				throw new Exception("Effect is already added to an element");
			_element = element;
		}

		public void Removed(Element element)
		{
			_element = null;
		}

		protected void OnRenderingChanged()
		{
			if (RenderingChanged != null)
				RenderingChanged(this);
		}

		public abstract void Render(IVisualCache original, Float2 origin);
	}
}
