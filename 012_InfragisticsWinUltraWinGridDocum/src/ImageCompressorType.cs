namespace Infragistics.Win.UltraWinGrid.DocumentExport
{
	/// <summary>
	/// How the images of an exported grid are compressed.
	/// </summary>
	public enum ImageCompressorType
	{
		/// <summary>Lossless compression.</summary>
		Flate,

		/// <summary>JPEG compression.</summary>
		JPEG
	}
}
