namespace Infragistics.Win.UltraWinGrid.DocumentExport
{
	/// <summary>
	/// The file format a grid is exported to.
	/// </summary>
	public enum GridExportFileFormat
	{
		/// <summary>Portable Document Format.</summary>
		PDF,

		/// <summary>XML Paper Specification.</summary>
		XPS
	}
}
