using System;

namespace Infragistics.Portable.Runtime
{
	/// <summary>
	/// A marker read by the tools that carry the code to other platforms: the type has a Windows
	/// Forms widget, optionally named with its base types, namespace and the portable type behind it.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	public sealed class WFWidgetAttribute : Attribute
	{
		public WFWidgetAttribute()
		{
		}

		public WFWidgetAttribute(string widgetName, string widgetBaseType, string optionsBaseType, string widgetNamespace, Type widgetType, string internalTypeName, WidgetFeatures features)
		{
		}
	}
}
