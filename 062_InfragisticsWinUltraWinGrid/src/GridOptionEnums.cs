namespace Infragistics.Win.UltraWinGrid
{
	using System;

	/// <summary>
	/// Whether and how the user can add new rows.
	/// </summary>
	public enum AllowAddNew
	{
		/// <summary>
		/// New rows can be added.
		/// </summary>
		Yes = 2,
	}

	/// <summary>
	/// The user interface used for filtering rows.
	/// </summary>
	public enum FilterUIType
	{
		/// <summary>
		/// Filtering through icons in the column headers.
		/// </summary>
		HeaderIcons = 1,
	}

	/// <summary>
	/// Where summaries are shown.
	/// </summary>
	[Flags]
	public enum SummaryDisplayAreas
	{
		/// <summary>
		/// At the top of the rows.
		/// </summary>
		Top = 1,
	}

	/// <summary>
	/// When a check box is shown in a column header.
	/// </summary>
	public enum HeaderCheckBoxVisibility
	{
		/// <summary>
		/// The default visibility.
		/// </summary>
		Default = 0,
	}
}
