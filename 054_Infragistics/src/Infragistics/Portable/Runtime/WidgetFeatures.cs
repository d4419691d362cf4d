using System;

namespace Infragistics.Portable.Runtime
{
	/// <summary>
	/// The platforms' widgets that a portable type is carried to (read by WFWidgetAttribute).
	/// </summary>
	[Flags]
	public enum WidgetFeatures
	{
		/// <summary>
		/// A Xamarin widget is made of the type.
		/// </summary>
		XamWidgetSupported = 0x1,

		/// <summary>
		/// A Windows Forms widget is made of the type.
		/// </summary>
		WFWidgetSupported = 0x2,

		/// <summary>
		/// The Xamarin widget has options.
		/// </summary>
		XamOptionsSupported = 0x4,
	}
}
