using System;
using System.Drawing;

namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Handler of the ColorSelector's ColorSelected and the UltraImageEditor's ColorSelectColorChanged events.
	/// </summary>
	public delegate void ColorSelectedEventHandler(object sender, ColorSelectedEventArgs e);

	/// <summary>
	/// A color that was chosen, and whether it was chosen as the fore or the back color.
	/// </summary>
	public class ColorSelectedEventArgs : EventArgs
	{
		private Color color;
		private ImageEditColorType type;

		/// <summary>Creates the arguments for the chosen color.</summary>
		public ColorSelectedEventArgs(Color color, ImageEditColorType type)
		{
			this.color = color;
			this.type = type;
		}

		/// <summary>The chosen color.</summary>
		public Color Color { get { return this.color; } }

		/// <summary>Whether the color was chosen as the fore or the back color.</summary>
		public ImageEditColorType Type { get { return this.type; } }
	}

	/// <summary>
	/// Handler of the UltraImageEditor's AfterImageEdited event.
	/// </summary>
	public delegate void AfterImageEditedEventHandler(object sender, AfterImageEditedEventArgs e);

	/// <summary>
	/// Arguments of the event raised after the image of the editor has changed.
	/// </summary>
	public class AfterImageEditedEventArgs : EventArgs
	{
		private ImageEditMode editMode;

		/// <summary>Creates the arguments for an edit made in the given mode.</summary>
		public AfterImageEditedEventArgs(ImageEditMode editMode)
		{
			this.editMode = editMode;
		}

		/// <summary>The edit mode the editor was in when the image changed.</summary>
		public ImageEditMode EditMode { get { return this.editMode; } }
	}

	/// <summary>
	/// Handler of the UltraImageEditor's MouseVirtualPositionChanged event.
	/// </summary>
	public delegate void MouseVirtualPositionChangedEventHandler(object sender, MouseVirtualPositionChangedEventArgs e);

	/// <summary>
	/// The image pixel under the mouse.
	/// </summary>
	public class MouseVirtualPositionChangedEventArgs : EventArgs
	{
		private int x;
		private int y;

		/// <summary>Creates the arguments for the pixel at x, y.</summary>
		public MouseVirtualPositionChangedEventArgs(int x, int y)
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>The pixel column under the mouse.</summary>
		public int X { get { return this.x; } }

		/// <summary>The pixel row under the mouse.</summary>
		public int Y { get { return this.y; } }
	}
}
