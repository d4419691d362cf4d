#region Using directives

using System;
using System.Reflection;
using System.Resources;

#endregion // Using directives

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// Assembly Reference information
	/// </summary>
	internal class AssemblyRef
	{
		#region Member Variables

		/// <summary>
		/// Base resource name 
		/// </summary>
		public const string BaseResourceName = "Infragistics.Win.UltraWinStatusBar.strings";

		// prefix of all assemblies
		private const string AssemblyPrefix = "Infragistics";
		
		/// <summary>
		/// Design Assembly Name 
		/// </summary>
		public const string Design = "Infragistics.Win.v26.1.Design, Version=26.1.20261.22, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		#region AssemblyRef

		/// <summary>
		/// Assembly Name.
		///  </summary>
		internal const string AssemblyName = "Infragistics.Win.UltraWinStatusBar.v26.1";

		/// <summary>
		/// Assembly Product;
		///  </summary>
		internal const string AssemblyProduct = "Infragistics.Win.UltraWinStatusBar.v26.1";

		/// <summary>
		/// Assembly Description;
		///  </summary>
		internal const string AssemblyDescriptionBase = "Infragistics UltraStatusBar Control class library";

		/// <summary>
		/// Configuration.
		///  </summary>
		internal const string Configuration = "Release";

		/// <summary>
		/// ProductTitleSuffix.
		///  </summary>
		internal const string ProductTitleSuffix = "";
		#endregion // AssemblyRef
		#endregion // Member Variables
	}
}
