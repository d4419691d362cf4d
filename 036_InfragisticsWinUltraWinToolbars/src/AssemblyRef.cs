/*
 * Defines string constants naming this assembly, its product, its resources and its design-time
 * assembly, with each name built from the others at compile time.
 */
using System.Reflection;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Class holding any version information related to this assembly.
	/// </summary>
	internal class AssemblyRef
	{
		public const string BaseResourceName = "Infragistics.Win.UltraWinToolbars.strings"; 
		internal const string AssemblyPrefix = "Infragistics";
		/// <summary>
		/// A C# const may use one declared further down, so this resolves to
		/// Infragistics.Win.UltraWinToolbars.v26.1.
		/// </summary>
		internal const string BinderAssemblyName = AssemblyProduct + ".v26.1";
        public const string WinDesign =      AssemblyProduct + ".DesignTools.Server, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
		internal const string AssemblyName = BinderAssemblyName;
		internal const string AssemblyProduct = AssemblyPrefix + ".Win" + "." + "UltraWinToolbars";
		internal const string AssemblyDescriptionBase = "Infragistics UltraToolbars Control class library";
		internal const string Configuration = "Release";
		internal const string ProductTitleSuffix = "";
	}

}
