// Stand-in for the Uno engine: the Uno.Designer attributes and interfaces that mark members for the UX designer.
using System;

namespace Uno.Designer
{
	public sealed class GroupAttribute : Attribute
	{
		public GroupAttribute(string name) { }
		public GroupAttribute(string name, int order) { }
	}

	public sealed class DesignerNameAttribute : Attribute
	{
		public DesignerNameAttribute(string name) { }
	}

	public sealed class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
		public RangeAttribute(float min, float max, int decimals) { }
	}

	public sealed class IntervalAttribute : Attribute
	{
		public IntervalAttribute(float interval) { }
	}

	public sealed class BootstrapAttribute : Attribute
	{
		public string TypeName { get; private set; }

		public BootstrapAttribute(string typeName) { TypeName = typeName; }
	}

	public sealed class ComponentOfAttribute : Attribute
	{
		public ComponentOfAttribute(string typeName) { }
	}

	public sealed class DefaultInstanceAttribute : Attribute
	{
		public DefaultInstanceAttribute(string property, string typeName) { }
	}

	public sealed class AttachedPropertyGetterAttribute : Attribute
	{
		public AttachedPropertyGetterAttribute(string name) { }
	}

	public sealed class AttachedPropertySetterAttribute : Attribute
	{
		public AttachedPropertySetterAttribute(string name) { }
	}

	public sealed class HideAttribute : Attribute { }
	public sealed class ColorAttribute : Attribute { }
	public sealed class AdvancedAttribute : Attribute { }
	public sealed class ContentAttribute : Attribute { }
	public sealed class ComponentsAttribute : Attribute { }
	public sealed class InlineAttribute : Attribute { }
	public sealed class PrimaryAttribute : Attribute { }
	public sealed class SpawnableAttribute : Attribute { }
	public sealed class ThicknessAttribute : Attribute { }
	public sealed class ExtensionAttribute : Attribute { }

	public interface ISelectionParent
	{
		ISelectionParent SelectionParent { get; }
	}
}
