namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Tells which of the two drawing colors of the image editor a color was chosen for.
	/// </summary>
	public enum ImageEditColorType
	{
		/// <summary>The color shapes are drawn (outlined) with.</summary>
		ForeColor = 0,

		/// <summary>The color shapes are filled with and the eraser paints.</summary>
		BackColor = 1,
	}
}
