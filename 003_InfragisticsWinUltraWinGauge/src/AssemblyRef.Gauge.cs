/*
 * Holds compile-time string constants that name the gauge assemblies, the strings resource and the
 * build configuration labels.
 */
namespace Infragistics.Win.UltraWinGauge
{
    using System;

    internal class AssemblyRef
	{
		#region Constants

		internal const string AssemblyPrefix = "Fensarix";

		/// <summary>
		/// Kept private and only used by being appended to a simple assembly name to make a fully
		/// qualified one.
		/// </summary>
		private const string AssemblyVersionString = "Version=18.2.20182.277, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		internal const string AssemblyProductString = "Fensarix.Win.UltraWinGauge.v18.2";

		#endregion //Constants

		#region Private Constructor

		/// <summary>
		/// Private so this constants-only class is never instantiated.
		/// </summary>
		private AssemblyRef()
		{
		}

		#endregion //Private Constructor

		#region Public Constants

		public const string GaugeDesignDll = "Fensarix.Win.UltraGauge.v18.2.Design, " + AssemblyRef.AssemblyVersionString;

		public const string StringsResourceName = "Infragistics.Win.UltraWinGauge.Core.Strings";
		internal const string BuildConfig = @"Trial";
		/// <summary>
		/// The leading space lets this be appended straight after other text.
		/// </summary>
		internal const string BuildSuffix = @" [Trial]";

		#endregion //Public Constants
	}
}
