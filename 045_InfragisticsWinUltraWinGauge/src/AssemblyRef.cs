/*
 * Keeps constant strings that build a qualified design-time assembly name, a resource name and a
 * build label; the class holds only constants and cannot be created.
 */
using System;

namespace Infragistics.Win.UltraWinGauge
{
	internal class AssemblyRef
	{
		internal const string AssemblyPrefix = "Infragistics";
		private const string AssemblyVersionString = "Version=18.2.20182.277, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
		internal const string AssemblyProductString = "Infragistics.Win.UltraWinGauge";

		/// <summary>
		/// Joins the shared version, culture and key text after a comma to form a full assembly
		/// name.
		/// </summary>
		public const string GaugeDesignDll		= "Infragistics.Win.UltraGauge.Design, " + AssemblyVersionString;

		// strings resource
		public const string StringsResourceName = "Infragistics.Win.UltraWinGauge.Core.Strings";


		internal const string BuildConfig		= "Trial";
		/// <summary>
		/// This yields " [Trial]".
		/// </summary>
		internal const string BuildSuffix		= " [" + BuildConfig + "]";


		private AssemblyRef()
		{
		}

	}
}
