// Stand-in for the Uno engine: the Uno compiler's marker attributes.
using System;

namespace Uno.Compiler
{
	public sealed class UxGeneratedAttribute : Attribute { }
}

namespace Uno.Compiler.ExportTargetInterop
{
	public sealed class TargetSpecificImplementationAttribute : Attribute { }
	public sealed class TargetSpecificTypeAttribute : Attribute { }
}
