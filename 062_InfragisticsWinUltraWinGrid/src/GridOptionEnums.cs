namespace Infragistics.Win.UltraWinGrid
{
	using System;

	/// <summary>
	/// Whether and how the user can add new rows.
	/// </summary>
	public enum AllowAddNew
	{
		/// <summary>
		/// The default: no add row.
		/// </summary>
		Default = 0,

		/// <summary>
		/// No rows can be added.
		/// </summary>
		No = 1,

		/// <summary>
		/// New rows can be added (through the add-new box; no add row shows).
		/// </summary>
		Yes = 2,

		/// <summary>
		/// A template add row under each island of rows.
		/// </summary>
		TemplateOnBottom = 3,

		/// <summary>
		/// A template add row over each island of rows.
		/// </summary>
		TemplateOnTop = 4,

		/// <summary>
		/// A template add row over the rows; after adding a row, Tab moves to a new template.
		/// </summary>
		TemplateOnTopWithTabRepeat = 5,

		/// <summary>
		/// An add row fixed over the rows.
		/// </summary>
		FixedAddRowOnTop = 6,

		/// <summary>
		/// An add row fixed under the rows.
		/// </summary>
		FixedAddRowOnBottom = 7,

		/// <summary>
		/// New rows can be added, as with <see cref="Yes"/>.
		/// </summary>
		DefaultYes = 8,

		/// <summary>
		/// A template add row over the rows, drawn as a plain row.
		/// </summary>
		TemplateOnTopWithoutSpecialRecordCues = 9,
	}

	/// <summary>
	/// How the user filters rows.
	/// </summary>
	public enum FilterUIType
	{
		/// <summary>
		/// The default: header icons.
		/// </summary>
		Default = 0,

		/// <summary>
		/// Filter icons in the column headers.
		/// </summary>
		HeaderIcons = 1,

		/// <summary>
		/// A filter row under the column headers, whose cells take the filter text.
		/// </summary>
		FilterRow = 2,
	}

	/// <summary>
	/// Where summaries are shown.
	/// </summary>
	[Flags]
	public enum SummaryDisplayAreas
	{
		/// <summary>
		/// The default: under the rows (<see cref="Bottom"/>).
		/// </summary>
		Default = 0,

		/// <summary>
		/// Above the rows.
		/// </summary>
		Top = 1,

		/// <summary>
		/// Above the rows, kept in view.
		/// </summary>
		TopFixed = 2,

		/// <summary>
		/// Under the rows.
		/// </summary>
		Bottom = 4,

		/// <summary>
		/// Under the rows, kept in view.
		/// </summary>
		BottomFixed = 8,

		/// <summary>
		/// In the group-by rows.
		/// </summary>
		InGroupByRows = 16,
	}

	/// <summary>
	/// When the column headers show a check box.
	/// </summary>
	public enum HeaderCheckBoxVisibility
	{
		/// <summary>
		/// The default setting.
		/// </summary>
		Default = 0,

		/// <summary>
		/// Every column header shows a check box.
		/// </summary>
		Always = 1,
	}
}
