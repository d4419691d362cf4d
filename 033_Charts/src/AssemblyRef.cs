using System;
using System.Reflection;

/// <summary>
/// Holds fixed strings naming this library, its design-time package and its string resources, so
/// that attributes and type references can use them as compile-time constants.
/// </summary>
internal class AssemblyRef
{
	

	#region ResourceTypeRef Constants
	/// <summary>
	/// Base name of the string-resource container; AssemblyName below must not be used in its
	/// place.
	/// </summary>
	internal const string BaseResourceName = "Infragistics.Win.DataVisualization.WindowsForms.Strings";
	#endregion //ResourceTypeRef Constants

	#region AssemblyRef Constants

	#region For Use In Assembly Version-Independent Type References
	/// <summary>
	/// For use only in non-version-specific type references. Never use this constant to identify a resource container.
	/// </summary>
	public const String Design = "Fensarix.Win.v18.2.Design, Version=18.2.20182.277, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb"; 
	#endregion //For Use In Assembly Version-Independent Type References
	
	#region For Use In File Attributes (be sure to update in AssemblyInfo.cs if AssemblyName or AssemblyProduct are updated)
	/// <summary>
	/// Keep in step with the assembly name declared in the project settings; this is the name that
	/// version-independent type references resolve against.
	/// </summary>
	internal const string AssemblyName = "Fensarix.Win.DataVisualization.UltraSparkline.v18.2"; // For use only in assembly version-independent type references, never use to identify a resource type container
	internal const string AssemblyProduct = "Infragistics Ultimate";
	internal const string AssemblyDescriptionBase = "Sparkline Component for Windows Forms"; 
	#endregion //For Use In File Attributes (be sure to update in AssemblyInfo.cs if AssemblyName or AssemblyProduct are updated)

	#endregion // AssemblyRef Constants
	
}
