/*
 * Keeps its text mirrored in a TextBlock used as Content: setting Text replaces any other content
 * with a new TextBlock, while FontSize and TextColor create one only when Content is empty and
 * otherwise drop the value.
 */
using Uno;
using Uno.Designer;
using Uno.Scenes;
namespace Uno.UI
{
	public abstract class TextControl: ContentControl
	{
		string _text;
		bool _hasText;
		[Group("Events")] public event TextChangedHandler TextChanged;
		[Group("Common"), DesignerName("Text")]
		public string Text { [Group("Common"), DesignerName("Text")] get { return _text; }
			[Group("Common"), DesignerName("Text")] set { if (_text != value) {
			_text = value;
			_hasText = true;
			if (Content as TextBlock == null) Content = new TextBlock();
			((TextBlock)Content).Text = Text;
			OnTextChanged();
		}
	} }
	[Hide]
		public bool HasText { [Hide] get { return _hasText; } }
	[Group("Font"), DesignerName("Font size")]
		public float FontSize { [Group("Font"), DesignerName("Font size")]
		set { if (Content as TextBlock== null) { if (Content == null) Content = new TextBlock(); else return; } ((TextBlock)Content).FontSize = value; } }
	[Group("Font"), Color, DesignerName("Text color")]
		public Float4 TextColor { [Group("Font"), Color, DesignerName("Text color")]
		set { if (Content as TextBlock == null) { if (Content == null) Content = new TextBlock(); else return; } ((TextBlock)Content).TextColor = value; } }
			[Hide]
		public bool HasTextColor { [Hide] get { return Content as TextBlock != null ? ((TextBlock)Content).HasTextColor : false; } }
	public virtual void ResetText()
	{
		// The setter marks _hasText true and fires TextChanged when the text was non-null, so the
		// flag is cleared afterwards and the event fires once more regardless.
		Text = null;
		_hasText = false;
		OnTextChanged();
		ApplyStyle();
	}
	protected virtual void OnTextChanged()
		{
			if (TextChanged != null) TextChanged(this, new TextChangedArgs(this));
		}
	}
	public class TextChangedArgs: SceneEventArgs
	{
		/// <summary>
		/// The args carry the control as their source node.
		/// </summary>
		public TextChangedArgs(INode node): base(node)
		{
		}
	}
}
