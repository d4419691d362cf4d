using System;

namespace Infragistics.Portable.Runtime
{
	/// <summary>
	/// A marker read by the tools that carry the code to other platforms.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class XamWidgetAttribute : Attribute
	{
	}
}
