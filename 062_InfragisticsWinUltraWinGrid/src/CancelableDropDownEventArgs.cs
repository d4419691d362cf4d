using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The method that will handle a cancelable drop down event.
	/// </summary>
	public delegate void CancelableDropDownEventHandler(object sender, CancelableDropDownEventArgs e );


	/// <summary>
	/// Identifies the kind of row.
	/// </summary>
	public enum RowType
	{
		/// <summary>
		/// A bound row.
		/// </summary>
		Bound = 1,

		/// <summary>
		/// An add row.
		/// </summary>
		AddRow = 2
	}
}
