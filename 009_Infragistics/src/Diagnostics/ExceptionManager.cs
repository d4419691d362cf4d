using System;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Diagnostics
{
	/// <summary>
	/// Reports the exceptions an application hands it. <see cref="Initialize"/> names the product the
	/// reports are for; <see cref="ReportingMode"/> None turns reporting off, so nothing is handled
	/// and the caller rethrows.
	/// </summary>
	public static class ExceptionManager
	{
		/// <summary>
		/// How exceptions are reported.
		/// </summary>
		public enum ReportingModeOptions
		{
			/// <summary>An exception is shown in a message box and counts as handled.</summary>
			Dialog = 0,

			/// <summary>Nothing is reported; no exception counts as handled.</summary>
			None = 1,
		}

		private static ReportingModeOptions reportingMode = ReportingModeOptions.Dialog;
		private static string productName;
		private static UltraLicense license;

		public static ReportingModeOptions ReportingMode
		{
			get { return ExceptionManager.reportingMode; }
			set { ExceptionManager.reportingMode = value; }
		}

		/// <summary>
		/// Names the product, and its licence, that later reports are for.
		/// </summary>
		public static void Initialize( string productName, UltraLicense license )
		{
			ExceptionManager.productName = productName;
			ExceptionManager.license = license;
		}

		/// <summary>
		/// Reports the exception as <see cref="ReportingMode"/> says; true when it was handled.
		/// </summary>
		public static bool HandleException( Exception exception )
		{
			if ( ExceptionManager.reportingMode == ReportingModeOptions.None )
				return false;

			MessageBox.Show( exception.ToString(), ExceptionManager.productName ?? string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error );
			return true;
		}
	}
}
