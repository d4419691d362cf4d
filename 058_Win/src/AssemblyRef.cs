/*
 * Declares only compile-time string constants naming a resource base, assemblies and a product, so
 * code elsewhere can refer to these names from one shared place.
 */
using System;
using System.Reflection;

using System.Security;
using System.Runtime.CompilerServices;
using System.Resources;

internal class AssemblyRef
{
	public const string BaseResourceName = "Infragistics.Win.UltraWinGanttView.strings";
	internal const string AssemblyPrefix = "Infragistics";
	/// <summary>
	/// Written as a full assembly display name with version, culture and public key token, the form
	/// used to identify a strong-named assembly.
	/// </summary>
	public const string Design = "Infragistics.Win.v26.1.Design, Version=26.1.20261.22, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
	internal const string BinderAssemblyName = "Infragistics.Win.UltraWinGanttView.v26.1";
	internal const string AssemblyName = "Infragistics.Win.UltraWinGanttView.v26.1";
	internal const string AssemblyProduct = "Infragistics.Win.UltraWinGanttView";
	internal const string AssemblyDescriptionBase = "Infragistics UltraGanttView Control class library";
	internal const string Configuration = "Release";
	internal const string ProductTitleSuffix = "";
}
