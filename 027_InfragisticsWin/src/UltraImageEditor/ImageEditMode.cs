namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// The tool that the <see cref="UltraImageEditor"/> applies to the image when the mouse is used on it.
	/// </summary>
	public enum ImageEditMode
	{
		/// <summary>Sets single pixels with the pencil.</summary>
		DrawPoint = 0,

		/// <summary>Draws a line between the point where the mouse was pressed and where it was released.</summary>
		DrawLine,

		/// <summary>Draws a quarter ellipse arc between the point where the mouse was pressed and where it was released.</summary>
		DrawArc,

		/// <summary>Paints with a square brush of <see cref="UltraImageEditor.BrushSize"/> pixels.</summary>
		DrawBrush,

		/// <summary>Sprays random pixels around the mouse.</summary>
		DrawAirbrush,

		/// <summary>Draws the outline of a rectangle.</summary>
		DrawRectangleOutline,

		/// <summary>Draws a rectangle filled with the drawing color.</summary>
		DrawFilledRectangle,

		/// <summary>Draws a rectangle outlined in the fore color and filled with the back color.</summary>
		DrawFilledRectangleWithOutline,

		/// <summary>Draws the outline of an ellipse.</summary>
		DrawEllipseOutline,

		/// <summary>Draws an ellipse filled with the drawing color.</summary>
		DrawFilledEllipse,

		/// <summary>Draws an ellipse outlined in the fore color and filled with the back color.</summary>
		DrawFilledEllipseWithOutline,

		/// <summary>Fills the connected area of one color with the drawing color.</summary>
		Fill,

		/// <summary>Paints the background color with a square eraser of <see cref="UltraImageEditor.EraseSize"/> pixels.</summary>
		Erase,

		/// <summary>Replaces the fore color with the background color under the eraser.</summary>
		EraseColor,

		/// <summary>Writes text with the drawing font where the mouse was pressed.</summary>
		DrawText,

		/// <summary>Picks the color under the mouse as the fore color (left button) or back color (right button).</summary>
		ColorSelect,

		/// <summary>Selects a rectangular area for the clipboard operations.</summary>
		SelectRectangle,

		/// <summary>Sets the hot spot of the image (e.g. of a cursor).</summary>
		ChooseHotSpot,
	}
}
