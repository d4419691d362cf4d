using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// A control that shows a bitmap magnified and edits it pixel by pixel with the tool chosen
	/// through <see cref="EditMode"/>.
	/// </summary>
	public class UltraImageEditor : Control
	{
		#region Constants

		private const int DEFAULT_IMAGE_SIZE = 16;

		// The clipboard format of image data in the PNG file format.
		private const string PNG_CLIPBOARD_FORMAT = "PNG";

		// The pixel grid is only drawn when a pixel is at least this many screen pixels wide.
		private const float MIN_GRID_MAGNIFICATION = 3f;

		#endregion Constants

		#region Members

		private Bitmap image;

		// The image with the shape being dragged or the text being typed; null when nothing is pending.
		private Bitmap preview;

		private ImageEditMode editMode = ImageEditMode.DrawPoint;
		private Color drawingForeColor = Color.Black;
		private Color drawingBackColor = Color.White;
		private GradientStyle drawingGradientStyle = GradientStyle.None;
		private Font drawingFont;
		private int brushSize = 1;
		private int eraseSize = 1;

		private float magnificationLevel = 8f;
		private bool autoFitMagnifiedView = false;
		private bool drawPixelGrid = false;
		private int darkGridLineSpacing = 8;
		private Color transparentHatchColor = Color.LightGray;

		private bool modified = false;
		private Stack<UndoState> undoStack = new Stack<UndoState>();
		private Stack<UndoState> redoStack = new Stack<UndoState>();

		private bool dragging = false;
		private MouseButtons dragButton = MouseButtons.None;
		private Point dragStart;
		private Point dragLast;

		private Rectangle selection = Rectangle.Empty;
		private Point hotSpot = new Point(-1, -1);

		private bool textActive = false;
		private Point textLocation;
		private string pendingText = string.Empty;

		private Point lastVirtualPosition = new Point(int.MinValue, int.MinValue);
		private Random random = new Random();

		#endregion Members

		#region Constructor

		/// <summary>
		/// Creates an editor holding an empty (transparent) image.
		/// </summary>
		public UltraImageEditor()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);

			this.image = CreateBlankImage(DEFAULT_IMAGE_SIZE, DEFAULT_IMAGE_SIZE);
			this.drawingFont = new Font(FontFamily.GenericSansSerif, 8f);
		}

		#endregion Constructor

		#region Events

		/// <summary>Raised when a color was picked from the image in <see cref="ImageEditMode.ColorSelect"/> mode.</summary>
		public event ColorSelectedEventHandler ColorSelectColorChanged;

		/// <summary>Raised after the image has changed.</summary>
		public event AfterImageEditedEventHandler AfterImageEdited;

		/// <summary>Raised when the mouse moves onto another image pixel.</summary>
		public event MouseVirtualPositionChangedEventHandler MouseVirtualPositionChanged;

		/// <summary>Raises the ColorSelectColorChanged event.</summary>
		protected virtual void OnColorSelectColorChanged(ColorSelectedEventArgs e)
		{
			if (this.ColorSelectColorChanged != null)
				this.ColorSelectColorChanged(this, e);
		}

		/// <summary>Raises the AfterImageEdited event.</summary>
		protected virtual void OnAfterImageEdited(AfterImageEditedEventArgs e)
		{
			if (this.AfterImageEdited != null)
				this.AfterImageEdited(this, e);
		}

		/// <summary>Raises the MouseVirtualPositionChanged event.</summary>
		protected virtual void OnMouseVirtualPositionChanged(MouseVirtualPositionChangedEventArgs e)
		{
			if (this.MouseVirtualPositionChanged != null)
				this.MouseVirtualPositionChanged(this, e);
		}

		#endregion Events

		#region Properties

		/// <summary>The tool the mouse applies to the image.</summary>
		[DefaultValue(ImageEditMode.DrawPoint)]
		public ImageEditMode EditMode
		{
			get { return this.editMode; }
			set
			{
				if (this.editMode == value)
					return;

				this.CommitText();
				this.CancelDrag();
				this.editMode = value;
				this.Invalidate();
			}
		}

		/// <summary>The color the left mouse button draws with and shapes are outlined with.</summary>
		public Color DrawingForeColor
		{
			get { return this.drawingForeColor; }
			set
			{
				this.drawingForeColor = value;
				this.UpdateTextPreview();
			}
		}

		/// <summary>The color the right mouse button draws with, shapes with an outline are filled with and the eraser paints.</summary>
		public Color DrawingBackColor
		{
			get { return this.drawingBackColor; }
			set { this.drawingBackColor = value; }
		}

		/// <summary>The gradient (from the fill color to the other drawing color) filled shapes are drawn with.</summary>
		[DefaultValue(GradientStyle.None)]
		public GradientStyle DrawingGradientStyle
		{
			get { return this.drawingGradientStyle; }
			set { this.drawingGradientStyle = value; }
		}

		/// <summary>The font the text tool writes with.</summary>
		public Font DrawingFont
		{
			get { return this.drawingFont; }
			set
			{
				if (value == null)
					return;

				this.drawingFont = value;
				this.UpdateTextPreview();
			}
		}

		/// <summary>The width in pixels of the brush and the airbrush.</summary>
		[DefaultValue(1)]
		public int BrushSize
		{
			get { return this.brushSize; }
			set { this.brushSize = Math.Max(1, value); }
		}

		/// <summary>The width in pixels of the erasers.</summary>
		[DefaultValue(1)]
		public int EraseSize
		{
			get { return this.eraseSize; }
			set { this.eraseSize = Math.Max(1, value); }
		}

		/// <summary>How many screen pixels wide one image pixel is shown.</summary>
		public float MagnificationLevel
		{
			get
			{
				if (this.autoFitMagnifiedView)
					return this.GetFitMagnification();

				return this.magnificationLevel;
			}
			set
			{
				this.magnificationLevel = Math.Max(1f, value);
				this.Invalidate();
			}
		}

		/// <summary>When true the magnification follows the size of the control so that the whole image fits.</summary>
		[DefaultValue(false)]
		public bool AutoFitMagnifiedView
		{
			get { return this.autoFitMagnifiedView; }
			set
			{
				if (this.autoFitMagnifiedView == value)
					return;

				// Keep the magnification that was shown when the fit is turned off.
				if (!value)
					this.magnificationLevel = this.GetFitMagnification();

				this.autoFitMagnifiedView = value;
				this.Invalidate();
			}
		}

		/// <summary>Whether lines are drawn between the magnified pixels.</summary>
		[DefaultValue(false)]
		public bool DrawPixelGrid
		{
			get { return this.drawPixelGrid; }
			set
			{
				this.drawPixelGrid = value;
				this.Invalidate();
			}
		}

		/// <summary>Every this many pixels the grid line is drawn dark; 0 draws no dark lines.</summary>
		[DefaultValue(8)]
		public int DarkGridLineSpacing
		{
			get { return this.darkGridLineSpacing; }
			set
			{
				this.darkGridLineSpacing = Math.Max(0, value);
				this.Invalidate();
			}
		}

		/// <summary>The color of the hatch shown behind transparent pixels.</summary>
		public Color TransparentHatchColor
		{
			get { return this.transparentHatchColor; }
			set
			{
				this.transparentHatchColor = value;
				this.Invalidate();
			}
		}

		/// <summary>The size of the edited image in pixels.</summary>
		[Browsable(false)]
		public Size ImageSize
		{
			get { return this.image.Size; }
		}

		/// <summary>Whether the image was changed since it was set or <see cref="ResetModified"/> was called.</summary>
		[Browsable(false)]
		public bool Modified
		{
			get { return this.modified; }
		}

		/// <summary>The hot spot chosen in <see cref="ImageEditMode.ChooseHotSpot"/> mode; (-1, -1) when none was chosen.</summary>
		[Browsable(false)]
		public Point HotSpot
		{
			get { return this.hotSpot; }
		}

		/// <summary>The selected rectangle of pixels; empty when nothing is selected.</summary>
		[Browsable(false)]
		public Rectangle Selection
		{
			get { return this.selection; }
		}

		/// <summary>Whether there is an edit to undo.</summary>
		[Browsable(false)]
		public bool CanUndo
		{
			get { return this.undoStack.Count > 0; }
		}

		/// <summary>Whether there is an undone edit to redo.</summary>
		[Browsable(false)]
		public bool CanRedo
		{
			get { return this.redoStack.Count > 0; }
		}

		#endregion Properties

		#region Image

		/// <summary>
		/// Replaces the edited image with a copy of the given one (a blank image when null).
		/// </summary>
		public void SetImage(Image newImage)
		{
			this.CommitText();
			this.CancelDrag();
			this.BeginEdit();

			Bitmap bitmap = newImage != null
				? CopyToArgb(newImage)
				: CreateBlankImage(DEFAULT_IMAGE_SIZE, DEFAULT_IMAGE_SIZE);

			this.ReplaceImage(bitmap);
			this.selection = Rectangle.Empty;
			this.EndEdit();
		}

		/// <summary>
		/// Returns a copy of the edited image, with any text being typed written into it.
		/// </summary>
		public Image GetImage()
		{
			this.CommitText();
			return CopyToArgb(this.image);
		}

		/// <summary>
		/// Clears the Modified flag.
		/// </summary>
		public void ResetModified()
		{
			this.modified = false;
		}

		/// <summary>
		/// Forgets all edits that could be undone or redone.
		/// </summary>
		public void ClearUndoStack()
		{
			DisposeStates(this.undoStack);
			DisposeStates(this.redoStack);
		}

		/// <summary>
		/// Changes the size of the image; the pixels that stay keep their place, new ones are transparent.
		/// </summary>
		public void SetImageDimensions(int width, int height)
		{
			if (width < 1)
				throw new ArgumentOutOfRangeException("width", width, "The image width must be at least one pixel.");
			if (height < 1)
				throw new ArgumentOutOfRangeException("height", height, "The image height must be at least one pixel.");

			this.CommitText();
			this.BeginEdit();

			Bitmap resized = CreateBlankImage(width, height);
			int[,] source = ConvertBitmapToIntMatrix(this.image);
			int[,] target = ConvertBitmapToIntMatrix(resized);
			int w = Math.Min(width, this.image.Width);
			int h = Math.Min(height, this.image.Height);

			for (int x = 0; x < w; x++)
				for (int y = 0; y < h; y++)
					target[x, y] = source[x, y];

			resized.Dispose();
			this.ReplaceImage(ConvertIntMatrixToBitmap(target));
			this.selection = Rectangle.Intersect(this.selection, new Rectangle(0, 0, width, height));
			this.EndEdit();
		}

		/// <summary>Turns the image a quarter to the left.</summary>
		public void RotateLeft()
		{
			this.RotateFlip(RotateFlipType.Rotate270FlipNone);
		}

		/// <summary>Turns the image a quarter to the right.</summary>
		public void RotateRight()
		{
			this.RotateFlip(RotateFlipType.Rotate90FlipNone);
		}

		private void RotateFlip(RotateFlipType type)
		{
			this.CommitText();
			this.BeginEdit();
			this.image.RotateFlip(type);
			this.selection = Rectangle.Empty;
			this.EndEdit();
		}

		/// <summary>
		/// Inverts the red, green and blue of every pixel; the alpha stays.
		/// </summary>
		public void InvertColors()
		{
			this.CommitText();
			this.BeginEdit();

			int[,] matrix = ConvertBitmapToIntMatrix(this.image);

			for (int x = 0; x < matrix.GetLength(0); x++)
				for (int y = 0; y < matrix.GetLength(1); y++)
					matrix[x, y] = (matrix[x, y] & unchecked((int)0xFF000000)) | (~matrix[x, y] & 0x00FFFFFF);

			this.ReplaceImage(ConvertIntMatrixToBitmap(matrix));
			this.EndEdit();
		}

		/// <summary>
		/// Selects the whole image and moves its pixels by the offset; the pixels moved out come in on the
		/// other side when wrap is true, otherwise the uncovered pixels get the back color.
		/// </summary>
		public void OffsetImage(int offsetX, int offsetY, bool wrap)
		{
			this.CommitText();
			this.selection = new Rectangle(Point.Empty, this.image.Size);

			if (offsetX != 0 || offsetY != 0)
			{
				this.BeginEdit();

				int[,] source = ConvertBitmapToIntMatrix(this.image);
				int width = source.GetLength(0);
				int height = source.GetLength(1);
				int[,] target = new int[width, height];
				int back = this.drawingBackColor.ToArgb();

				for (int x = 0; x < width; x++)
				{
					for (int y = 0; y < height; y++)
					{
						int sx = x - offsetX;
						int sy = y - offsetY;

						if (wrap)
							target[x, y] = source[((sx % width) + width) % width, ((sy % height) + height) % height];
						else if (sx >= 0 && sx < width && sy >= 0 && sy < height)
							target[x, y] = source[sx, sy];
						else
							target[x, y] = back;
					}
				}

				this.ReplaceImage(ConvertIntMatrixToBitmap(target));
				this.EndEdit();
			}

			this.Invalidate();
		}

		#endregion Image

		#region Undo / Redo

		/// <summary>Steps back to the image before the last edit.</summary>
		public void Undo()
		{
			this.CommitText();
			this.CancelDrag();

			if (this.undoStack.Count == 0)
				return;

			this.redoStack.Push(this.CreateState());
			this.RestoreState(this.undoStack.Pop());
		}

		/// <summary>Steps forward to the image of the last undone edit.</summary>
		public void Redo()
		{
			this.CommitText();
			this.CancelDrag();

			if (this.redoStack.Count == 0)
				return;

			this.undoStack.Push(this.CreateState());
			this.RestoreState(this.redoStack.Pop());
		}

		private UndoState CreateState()
		{
			return new UndoState(CopyToArgb(this.image), this.drawingFont);
		}

		private void RestoreState(UndoState state)
		{
			this.ReplaceImage(state.Image);
			this.selection = Rectangle.Intersect(this.selection, new Rectangle(Point.Empty, this.image.Size));

			try
			{
				this.drawingFont = new Font(state.FontName, state.FontSize, state.FontStyle);
			}
			catch (ArgumentException)
			{
			}

			this.modified = true;
			this.Invalidate();
			this.OnAfterImageEdited(new AfterImageEditedEventArgs(this.editMode));
		}

		private static void DisposeStates(Stack<UndoState> stack)
		{
			while (stack.Count > 0)
				stack.Pop().Image.Dispose();
		}

		// Remembers the image before an edit so that it can be undone.
		private void BeginEdit()
		{
			this.undoStack.Push(this.CreateState());
			DisposeStates(this.redoStack);
		}

		// Marks the image changed, shows it and tells the listeners.
		private void EndEdit()
		{
			this.modified = true;
			this.Invalidate();
			this.OnAfterImageEdited(new AfterImageEditedEventArgs(this.editMode));
		}

		private void ReplaceImage(Bitmap bitmap)
		{
			if (this.image != null && this.image != bitmap)
				this.image.Dispose();

			this.image = bitmap;
		}

		private class UndoState
		{
			internal readonly Bitmap Image;
			internal readonly string FontName;
			internal readonly float FontSize;
			internal readonly FontStyle FontStyle;

			internal UndoState(Bitmap image, Font font)
			{
				this.Image = image;
				this.FontName = font.Name;
				this.FontSize = font.Size;
				this.FontStyle = font.Style;
			}
		}

		#endregion Undo / Redo

		#region Clipboard

		/// <summary>Puts the selected pixels (the whole image when nothing is selected) on the clipboard.</summary>
		public void CopyToClipboard()
		{
			this.CommitText();

			// The image goes on the clipboard as a bitmap and, as other programs also put it, as "PNG" data;
			// Mono's X11 clipboard passes on only the PNG data. The bitmap is read from that data so that it has
			// a format to be written in, and is not disposed because that clipboard reads it later.
			MemoryStream stream = new MemoryStream();

			using (Bitmap copy = this.GetSelectedImage())
				copy.Save(stream, ImageFormat.Png);

			DataObject data = new DataObject();
			data.SetData(DataFormats.Bitmap, true, new Bitmap(new MemoryStream(stream.ToArray())));
			data.SetData(PNG_CLIPBOARD_FORMAT, false, stream);
			Clipboard.SetDataObject(data, true);
		}

		/// <summary>Puts the selected pixels (the whole image when nothing is selected) on the clipboard and paints them with the back color.</summary>
		public void CutToClipboard()
		{
			this.CopyToClipboard();

			this.BeginEdit();
			Rectangle area = this.selection.IsEmpty ? new Rectangle(Point.Empty, this.image.Size) : this.selection;
			FillRectangle(this.image, area, this.drawingBackColor);
			this.EndEdit();
		}

		/// <summary>Copies the clipboard's image into the image at the selection (the top left corner when nothing is selected) and selects it.</summary>
		public void PasteFromClipboard()
		{
			Image pasted = Clipboard.GetImage();

			if (pasted == null)
			{
				Stream png = Clipboard.GetData(PNG_CLIPBOARD_FORMAT) as Stream;

				if (png == null)
					return;

				pasted = new Bitmap(png);
			}

			this.CommitText();
			this.BeginEdit();

			Point location = this.selection.IsEmpty ? Point.Empty : this.selection.Location;

			using (Bitmap source = CopyToArgb(pasted))
			{
				int[,] from = ConvertBitmapToIntMatrix(source);
				int[,] to = ConvertBitmapToIntMatrix(this.image);
				int width = to.GetLength(0);
				int height = to.GetLength(1);

				for (int x = 0; x < from.GetLength(0); x++)
				{
					for (int y = 0; y < from.GetLength(1); y++)
					{
						int tx = location.X + x;
						int ty = location.Y + y;

						if (tx < width && ty < height)
							to[tx, ty] = from[x, y];
					}
				}

				this.ReplaceImage(ConvertIntMatrixToBitmap(to));
				this.selection = Rectangle.Intersect(new Rectangle(location, source.Size), new Rectangle(Point.Empty, this.image.Size));
			}

			pasted.Dispose();
			this.EndEdit();
		}

		private Bitmap GetSelectedImage()
		{
			if (this.selection.IsEmpty)
				return CopyToArgb(this.image);

			return this.image.Clone(this.selection, PixelFormat.Format32bppArgb);
		}

		#endregion Clipboard

		#region Mouse and keys

		/// <summary>Starts the edit of the current tool at the pixel under the mouse.</summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			if (this.CanFocus)
				this.Focus();

			if (e.Button != MouseButtons.Left && e.Button != MouseButtons.Right)
				return;

			Point pixel = this.PointToPixel(e.Location);
			bool inside = this.IsInsideImage(pixel);
			Color color = e.Button == MouseButtons.Left ? this.drawingForeColor : this.drawingBackColor;

			switch (this.editMode)
			{
				case ImageEditMode.ColorSelect:
				{
					if (!inside)
						return;

					Color picked = this.image.GetPixel(pixel.X, pixel.Y);
					ImageEditColorType type = e.Button == MouseButtons.Left ? ImageEditColorType.ForeColor : ImageEditColorType.BackColor;

					if (type == ImageEditColorType.ForeColor)
						this.DrawingForeColor = picked;
					else
						this.DrawingBackColor = picked;

					this.OnColorSelectColorChanged(new ColorSelectedEventArgs(picked, type));
					return;
				}
				case ImageEditMode.Fill:
				{
					if (!inside)
						return;

					this.BeginEdit();
					this.ReplaceImage(FloodFill(this.image, pixel, color));
					this.EndEdit();
					return;
				}
				case ImageEditMode.ChooseHotSpot:
				{
					if (!inside)
						return;

					this.hotSpot = pixel;
					this.EndEdit();
					return;
				}
				case ImageEditMode.DrawText:
				{
					this.CommitText();

					if (!inside)
						return;

					this.textActive = true;
					this.textLocation = pixel;
					this.pendingText = string.Empty;
					this.UpdateTextPreview();
					return;
				}
				case ImageEditMode.SelectRectangle:
				{
					this.dragging = true;
					this.dragButton = e.Button;
					this.dragStart = this.dragLast = this.ClampToImage(pixel);
					this.selection = Rectangle.Empty;
					this.Invalidate();
					return;
				}
				case ImageEditMode.DrawPoint:
				case ImageEditMode.DrawBrush:
				case ImageEditMode.DrawAirbrush:
				case ImageEditMode.Erase:
				case ImageEditMode.EraseColor:
				{
					this.BeginEdit();
					this.dragging = true;
					this.dragButton = e.Button;
					this.dragStart = this.dragLast = pixel;
					this.ApplyFreehand(pixel, pixel);
					this.Invalidate();
					return;
				}
				default:
				{
					// The shapes are shown on a copy while dragged and drawn into the image on release.
					this.dragging = true;
					this.dragButton = e.Button;
					this.dragStart = this.dragLast = pixel;
					this.UpdateShapePreview(pixel);
					return;
				}
			}
		}

		/// <summary>Continues the edit of the current tool and reports the pixel under the mouse.</summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			Point pixel = this.PointToPixel(e.Location);

			if (pixel != this.lastVirtualPosition)
			{
				this.lastVirtualPosition = pixel;
				this.OnMouseVirtualPositionChanged(new MouseVirtualPositionChangedEventArgs(pixel.X, pixel.Y));
			}

			if (!this.dragging || pixel == this.dragLast)
				return;

			switch (this.editMode)
			{
				case ImageEditMode.SelectRectangle:
					this.dragLast = this.ClampToImage(pixel);
					this.selection = MakeRectangle(this.dragStart, this.dragLast);
					this.Invalidate();
					break;
				case ImageEditMode.DrawPoint:
				case ImageEditMode.DrawBrush:
				case ImageEditMode.DrawAirbrush:
				case ImageEditMode.Erase:
				case ImageEditMode.EraseColor:
					this.ApplyFreehand(this.dragLast, pixel);
					this.dragLast = pixel;
					this.Invalidate();
					break;
				default:
					this.dragLast = pixel;
					this.UpdateShapePreview(pixel);
					break;
			}
		}

		/// <summary>Finishes the edit of the current tool.</summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			if (!this.dragging || e.Button != this.dragButton)
				return;

			Point pixel = this.PointToPixel(e.Location);
			this.dragging = false;

			switch (this.editMode)
			{
				case ImageEditMode.SelectRectangle:
					this.selection = MakeRectangle(this.dragStart, this.ClampToImage(pixel));
					this.Invalidate();
					break;
				case ImageEditMode.DrawPoint:
				case ImageEditMode.DrawBrush:
				case ImageEditMode.DrawAirbrush:
				case ImageEditMode.Erase:
				case ImageEditMode.EraseColor:
					if (pixel != this.dragLast)
						this.ApplyFreehand(this.dragLast, pixel);
					this.EndEdit();
					break;
				default:
					this.ClearPreview();
					this.BeginEdit();
					this.DrawShape(this.image, this.dragStart, pixel, this.dragButton);
					this.EndEdit();
					break;
			}
		}

		/// <summary>Types the text of the text tool.</summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);

			if (e.Handled || !this.textActive || this.editMode != ImageEditMode.DrawText)
				return;

			if (e.KeyChar == '\b')
			{
				if (this.pendingText.Length > 0)
					this.pendingText = this.pendingText.Substring(0, this.pendingText.Length - 1);
			}
			else if (e.KeyChar == '\r')
			{
				this.CommitText();
				e.Handled = true;
				return;
			}
			else if (!char.IsControl(e.KeyChar))
				this.pendingText += e.KeyChar;
			else
				return;

			e.Handled = true;
			this.UpdateTextPreview();
		}

		/// <summary>Enter ends the text being typed.</summary>
		protected override bool IsInputKey(Keys keyData)
		{
			if (keyData == Keys.Enter && this.textActive)
				return true;

			return base.IsInputKey(keyData);
		}

		private void CancelDrag()
		{
			this.dragging = false;
			this.ClearPreview();
		}

		#endregion Mouse and keys

		#region Drawing tools

		private void ApplyFreehand(Point from, Point to)
		{
			Color color = this.dragButton == MouseButtons.Left ? this.drawingForeColor : this.drawingBackColor;

			switch (this.editMode)
			{
				case ImageEditMode.DrawPoint:
					DrawLine(this.image, from, to, color, 1);
					break;
				case ImageEditMode.DrawBrush:
					DrawLine(this.image, from, to, color, this.brushSize);
					break;
				case ImageEditMode.DrawAirbrush:
					this.Spray(to, color);
					break;
				case ImageEditMode.Erase:
					DrawLine(this.image, from, to, this.drawingBackColor, this.eraseSize);
					break;
				case ImageEditMode.EraseColor:
				{
					int oldColor = this.drawingForeColor.ToArgb();
					Color newColor = this.drawingBackColor;

					foreach (Point point in LinePoints(from, to))
					{
						Rectangle area = GetStampRectangle(point, this.eraseSize);

						for (int x = area.Left; x < area.Right; x++)
							for (int y = area.Top; y < area.Bottom; y++)
								if (this.IsInsideImage(new Point(x, y)) && this.image.GetPixel(x, y).ToArgb() == oldColor)
									this.image.SetPixel(x, y, newColor);
					}
					break;
				}
			}
		}

		// Sets random pixels inside a circle around the point.
		private void Spray(Point center, Color color)
		{
			int radius = Math.Max(2, this.brushSize * 2);
			int count = Math.Max(3, radius * 2);

			for (int i = 0; i < count; i++)
			{
				int dx = this.random.Next(-radius, radius + 1);
				int dy = this.random.Next(-radius, radius + 1);

				if (dx * dx + dy * dy > radius * radius)
					continue;

				SetPixelSafe(this.image, center.X + dx, center.Y + dy, color);
			}
		}

		private void UpdateShapePreview(Point end)
		{
			this.ClearPreview();
			this.preview = CopyToArgb(this.image);
			this.DrawShape(this.preview, this.dragStart, end, this.dragButton);
			this.Invalidate();
		}

		private void ClearPreview()
		{
			if (this.preview != null)
			{
				this.preview.Dispose();
				this.preview = null;
				this.Invalidate();
			}
		}

		// Draws the shape of the current edit mode between the two pixels. The outline is drawn with the color
		// of the mouse button; the outlined shapes are filled with the other drawing color.
		private void DrawShape(Bitmap target, Point start, Point end, MouseButtons button)
		{
			Color primary = button == MouseButtons.Right ? this.drawingBackColor : this.drawingForeColor;
			Color secondary = button == MouseButtons.Right ? this.drawingForeColor : this.drawingBackColor;
			Rectangle bounds = MakeRectangle(start, end);

			switch (this.editMode)
			{
				case ImageEditMode.DrawLine:
					DrawLine(target, start, end, primary, 1);
					break;
				case ImageEditMode.DrawArc:
					DrawArc(target, start, end, primary);
					break;
				case ImageEditMode.DrawRectangleOutline:
					DrawRectangleOutline(target, bounds, primary);
					break;
				case ImageEditMode.DrawFilledRectangle:
					this.FillShape(target, bounds, false, primary, secondary);
					break;
				case ImageEditMode.DrawFilledRectangleWithOutline:
					this.FillShape(target, bounds, false, secondary, primary);
					DrawRectangleOutline(target, bounds, primary);
					break;
				case ImageEditMode.DrawEllipseOutline:
					DrawEllipseOutline(target, bounds, primary);
					break;
				case ImageEditMode.DrawFilledEllipse:
					this.FillShape(target, bounds, true, primary, secondary);
					break;
				case ImageEditMode.DrawFilledEllipseWithOutline:
					this.FillShape(target, bounds, true, secondary, primary);
					DrawEllipseOutline(target, bounds, primary);
					break;
			}
		}

		// Fills the rectangle or the ellipse in it; with a gradient style the color runs from the fill color to the other one.
		private void FillShape(Bitmap target, Rectangle bounds, bool ellipse, Color fill, Color other)
		{
			for (int x = bounds.Left; x < bounds.Right; x++)
			{
				for (int y = bounds.Top; y < bounds.Bottom; y++)
				{
					if (ellipse && !IsInEllipse(bounds, x, y))
						continue;

					float t = GetGradientPosition(this.drawingGradientStyle, bounds, x, y);
					SetPixelSafe(target, x, y, t <= 0f ? fill : Blend(fill, other, t));
				}
			}
		}

		// Where the pixel lies in the gradient: 0 is the fill color, 1 the other color.
		private static float GetGradientPosition(GradientStyle style, Rectangle bounds, int x, int y)
		{
			float fx = bounds.Width > 1 ? (x - bounds.Left) / (float)(bounds.Width - 1) : 0f;
			float fy = bounds.Height > 1 ? (y - bounds.Top) / (float)(bounds.Height - 1) : 0f;

			switch (style)
			{
				case GradientStyle.Default:
				case GradientStyle.None:
					return 0f;
				case GradientStyle.Horizontal:
					return fx;
				case GradientStyle.ForwardDiagonal:
					return (fx + fy) / 2f;
				case GradientStyle.BackwardDiagonal:
					return (1f - fx + fy) / 2f;
				case GradientStyle.Elliptical:
				case GradientStyle.Circular:
				{
					float dx = fx * 2f - 1f;
					float dy = fy * 2f - 1f;
					return Math.Min(1f, (float)Math.Sqrt((dx * dx + dy * dy) / 2f));
				}
				case GradientStyle.Rectangular:
					return Math.Max(Math.Abs(fx * 2f - 1f), Math.Abs(fy * 2f - 1f));
				case GradientStyle.VerticalBump:
					return Math.Abs(fy * 2f - 1f);
				case GradientStyle.HorizontalBump:
					return Math.Abs(fx * 2f - 1f);
				default:
					return fy;
			}
		}

		private static Color Blend(Color from, Color to, float t)
		{
			return Color.FromArgb(
				(int)Math.Round(from.A + (to.A - from.A) * t),
				(int)Math.Round(from.R + (to.R - from.R) * t),
				(int)Math.Round(from.G + (to.G - from.G) * t),
				(int)Math.Round(from.B + (to.B - from.B) * t));
		}

		private static bool IsInEllipse(Rectangle bounds, int x, int y)
		{
			double rx = bounds.Width / 2.0;
			double ry = bounds.Height / 2.0;
			double dx = (x + 0.5 - (bounds.Left + rx)) / rx;
			double dy = (y + 0.5 - (bounds.Top + ry)) / ry;

			return dx * dx + dy * dy <= 1.0;
		}

		// The outline is every pixel of the filled ellipse that has a neighbour outside it.
		private static void DrawEllipseOutline(Bitmap target, Rectangle bounds, Color color)
		{
			foreach (Point point in GetEllipseOutline(bounds))
				SetPixelSafe(target, point.X, point.Y, color);
		}

		private static List<Point> GetEllipseOutline(Rectangle bounds)
		{
			List<Point> points = new List<Point>();

			for (int x = bounds.Left; x < bounds.Right; x++)
			{
				for (int y = bounds.Top; y < bounds.Bottom; y++)
				{
					if (!IsInEllipse(bounds, x, y))
						continue;

					if (x == bounds.Left || x == bounds.Right - 1 || y == bounds.Top || y == bounds.Bottom - 1 ||
						!IsInEllipse(bounds, x - 1, y) || !IsInEllipse(bounds, x + 1, y) ||
						!IsInEllipse(bounds, x, y - 1) || !IsInEllipse(bounds, x, y + 1))
						points.Add(new Point(x, y));
				}
			}

			return points;
		}

		// The quarter of the ellipse centred at (end.X, start.Y) that runs from the start to the end point.
		private static void DrawArc(Bitmap target, Point start, Point end, Color color)
		{
			int rx = Math.Abs(end.X - start.X);
			int ry = Math.Abs(end.Y - start.Y);

			if (rx == 0 || ry == 0)
			{
				DrawLine(target, start, end, color, 1);
				return;
			}

			Point center = new Point(end.X, start.Y);
			Rectangle ellipse = new Rectangle(center.X - rx, center.Y - ry, rx * 2 + 1, ry * 2 + 1);
			Rectangle quarter = MakeRectangle(start, end);

			foreach (Point point in GetEllipseOutline(ellipse))
				if (quarter.Contains(point))
					SetPixelSafe(target, point.X, point.Y, color);
		}

		private static void DrawRectangleOutline(Bitmap target, Rectangle bounds, Color color)
		{
			int right = bounds.Right - 1;
			int bottom = bounds.Bottom - 1;

			DrawLine(target, new Point(bounds.Left, bounds.Top), new Point(right, bounds.Top), color, 1);
			DrawLine(target, new Point(bounds.Left, bottom), new Point(right, bottom), color, 1);
			DrawLine(target, new Point(bounds.Left, bounds.Top), new Point(bounds.Left, bottom), color, 1);
			DrawLine(target, new Point(right, bounds.Top), new Point(right, bottom), color, 1);
		}

		private static void FillRectangle(Bitmap target, Rectangle area, Color color)
		{
			for (int x = area.Left; x < area.Right; x++)
				for (int y = area.Top; y < area.Bottom; y++)
					SetPixelSafe(target, x, y, color);
		}

		// A line of squares of the given size (1 sets single pixels).
		private static void DrawLine(Bitmap target, Point from, Point to, Color color, int size)
		{
			foreach (Point point in LinePoints(from, to))
				FillRectangle(target, GetStampRectangle(point, size), color);
		}

		private static Rectangle GetStampRectangle(Point center, int size)
		{
			return new Rectangle(center.X - (size - 1) / 2, center.Y - (size - 1) / 2, size, size);
		}

		// The pixels of the line from one point to the other (Bresenham).
		private static IEnumerable<Point> LinePoints(Point from, Point to)
		{
			int x = from.X;
			int y = from.Y;
			int dx = Math.Abs(to.X - from.X);
			int dy = -Math.Abs(to.Y - from.Y);
			int sx = from.X < to.X ? 1 : -1;
			int sy = from.Y < to.Y ? 1 : -1;
			int error = dx + dy;

			while (true)
			{
				yield return new Point(x, y);

				if (x == to.X && y == to.Y)
					yield break;

				int e2 = 2 * error;

				if (e2 >= dy)
				{
					error += dy;
					x += sx;
				}

				if (e2 <= dx)
				{
					error += dx;
					y += sy;
				}
			}
		}

		// Fills the 4-connected area of the start pixel's color with the new color.
		private static Bitmap FloodFill(Bitmap source, Point start, Color color)
		{
			int[,] matrix = ConvertBitmapToIntMatrix(source);
			int width = matrix.GetLength(0);
			int height = matrix.GetLength(1);
			int oldColor = matrix[start.X, start.Y];
			int newColor = color.ToArgb();

			if (oldColor != newColor)
			{
				Stack<Point> pending = new Stack<Point>();
				pending.Push(start);

				while (pending.Count > 0)
				{
					Point p = pending.Pop();

					if (p.X < 0 || p.Y < 0 || p.X >= width || p.Y >= height || matrix[p.X, p.Y] != oldColor)
						continue;

					matrix[p.X, p.Y] = newColor;
					pending.Push(new Point(p.X + 1, p.Y));
					pending.Push(new Point(p.X - 1, p.Y));
					pending.Push(new Point(p.X, p.Y + 1));
					pending.Push(new Point(p.X, p.Y - 1));
				}
			}

			return ConvertIntMatrixToBitmap(matrix);
		}

		private static void SetPixelSafe(Bitmap target, int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < target.Width && y < target.Height)
				target.SetPixel(x, y, color);
		}

		#endregion Drawing tools

		#region Text

		// Shows the text being typed on a copy of the image.
		private void UpdateTextPreview()
		{
			if (!this.textActive)
				return;

			this.ClearPreview();
			this.preview = CopyToArgb(this.image);
			this.DrawText(this.preview);
			this.Invalidate();
		}

		// Writes the text being typed into the image.
		private void CommitText()
		{
			if (!this.textActive)
				return;

			this.textActive = false;
			this.ClearPreview();

			if (this.pendingText.Length == 0)
				return;

			this.BeginEdit();
			this.DrawText(this.image);
			this.pendingText = string.Empty;
			this.EndEdit();
		}

		private void DrawText(Bitmap target)
		{
			if (this.pendingText.Length == 0)
				return;

			// The text is drawn as a mask on a blank bitmap and every pixel it covers at least half is set to the
			// drawing color, so that the text is made of whole pixels of that color whatever the renderer smooths.
			using (Bitmap mask = CreateBlankImage(target.Width, target.Height))
			{
				using (Graphics g = Graphics.FromImage(mask))
				{
					g.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
					g.SmoothingMode = SmoothingMode.None;
					g.DrawString(this.pendingText, this.drawingFont, Brushes.Black, this.textLocation.X, this.textLocation.Y, StringFormat.GenericTypographic);
				}

				int[,] coverage = ConvertBitmapToIntMatrix(mask);

				for (int x = 0; x < target.Width; x++)
					for (int y = 0; y < target.Height; y++)
						if (((coverage[x, y] >> 24) & 0xFF) >= 128)
							target.SetPixel(x, y, this.drawingForeColor);
			}
		}

		#endregion Text

		#region Painting and layout

		/// <summary>Draws the magnified image over the transparency hatch, the pixel grid and the selection.</summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			Graphics g = e.Graphics;
			Bitmap shown = this.preview ?? this.image;
			RectangleF bounds = this.GetImageBounds();
			float magnification = this.MagnificationLevel;

			using (HatchBrush hatch = new HatchBrush(HatchStyle.DiagonalCross, this.transparentHatchColor, Color.White))
				g.FillRectangle(hatch, bounds);

			InterpolationMode oldInterpolation = g.InterpolationMode;
			PixelOffsetMode oldPixelOffset = g.PixelOffsetMode;
			g.InterpolationMode = InterpolationMode.NearestNeighbor;
			g.PixelOffsetMode = PixelOffsetMode.Half;
			g.DrawImage(shown, bounds);
			g.InterpolationMode = oldInterpolation;
			g.PixelOffsetMode = oldPixelOffset;

			if (this.drawPixelGrid && magnification >= MIN_GRID_MAGNIFICATION)
			{
				using (Pen light = new Pen(Color.FromArgb(96, Color.Gray)))
				using (Pen dark = new Pen(Color.DimGray))
				{
					for (int x = 0; x <= shown.Width; x++)
					{
						bool isDark = this.darkGridLineSpacing > 0 && x % this.darkGridLineSpacing == 0;
						float left = bounds.Left + x * magnification;
						g.DrawLine(isDark ? dark : light, left, bounds.Top, left, bounds.Bottom);
					}

					for (int y = 0; y <= shown.Height; y++)
					{
						bool isDark = this.darkGridLineSpacing > 0 && y % this.darkGridLineSpacing == 0;
						float top = bounds.Top + y * magnification;
						g.DrawLine(isDark ? dark : light, bounds.Left, top, bounds.Right, top);
					}
				}
			}

			if (!this.selection.IsEmpty)
			{
				using (Pen pen = new Pen(Color.Black))
				{
					pen.DashStyle = DashStyle.Dash;
					g.DrawRectangle(pen,
						bounds.Left + this.selection.X * magnification,
						bounds.Top + this.selection.Y * magnification,
						this.selection.Width * magnification,
						this.selection.Height * magnification);
				}
			}

			if (this.editMode == ImageEditMode.ChooseHotSpot && this.IsInsideImage(this.hotSpot))
			{
				float x = bounds.Left + (this.hotSpot.X + 0.5f) * magnification;
				float y = bounds.Top + (this.hotSpot.Y + 0.5f) * magnification;
				g.DrawLine(Pens.Red, x - magnification, y, x + magnification, y);
				g.DrawLine(Pens.Red, x, y - magnification, x, y + magnification);
			}
		}

		// The client area the magnified image is shown in, centred when it is smaller than the control.
		private RectangleF GetImageBounds()
		{
			float magnification = this.MagnificationLevel;
			float width = this.image.Width * magnification;
			float height = this.image.Height * magnification;
			float left = Math.Max(0f, (this.ClientSize.Width - width) / 2f);
			float top = Math.Max(0f, (this.ClientSize.Height - height) / 2f);

			return new RectangleF(left, top, width, height);
		}

		private float GetFitMagnification()
		{
			Size client = this.ClientSize;

			if (client.Width <= 0 || client.Height <= 0)
				return this.magnificationLevel;

			float fit = Math.Min(client.Width / (float)this.image.Width, client.Height / (float)this.image.Height);

			return Math.Max(1f, fit);
		}

		/// <summary>The image pixel at a point of the client area (it may lie outside the image).</summary>
		public Point PointToPixel(Point clientPoint)
		{
			RectangleF bounds = this.GetImageBounds();
			float magnification = this.MagnificationLevel;

			return new Point(
				(int)Math.Floor((clientPoint.X - bounds.Left) / magnification),
				(int)Math.Floor((clientPoint.Y - bounds.Top) / magnification));
		}

		/// <summary>The client point at the centre of an image pixel.</summary>
		public Point PixelToPoint(Point pixel)
		{
			RectangleF bounds = this.GetImageBounds();
			float magnification = this.MagnificationLevel;

			return new Point(
				(int)Math.Floor(bounds.Left + (pixel.X + 0.5f) * magnification),
				(int)Math.Floor(bounds.Top + (pixel.Y + 0.5f) * magnification));
		}

		private bool IsInsideImage(Point pixel)
		{
			return pixel.X >= 0 && pixel.Y >= 0 && pixel.X < this.image.Width && pixel.Y < this.image.Height;
		}

		private Point ClampToImage(Point pixel)
		{
			return new Point(
				Math.Max(0, Math.Min(this.image.Width - 1, pixel.X)),
				Math.Max(0, Math.Min(this.image.Height - 1, pixel.Y)));
		}

		// The rectangle of pixels with the two pixels at opposite corners.
		private static Rectangle MakeRectangle(Point a, Point b)
		{
			return Rectangle.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X) + 1, Math.Max(a.Y, b.Y) + 1);
		}

		#endregion Painting and layout

		#region Bitmap helpers

		private static Bitmap CreateBlankImage(int width, int height)
		{
			Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);

			using (Graphics g = Graphics.FromImage(bitmap))
				g.Clear(Color.Transparent);

			return bitmap;
		}

		// A 32 bit ARGB copy of any image.
		private static Bitmap CopyToArgb(Image source)
		{
			// Bitmaps are copied pixel by pixel, so that every value (also the alpha) stays exactly as it was.
			Bitmap sourceBitmap = source as Bitmap;

			if (sourceBitmap != null)
				return ConvertIntMatrixToBitmap(ConvertBitmapToIntMatrix(sourceBitmap));

			Bitmap bitmap = new Bitmap(source.Width, source.Height, PixelFormat.Format32bppArgb);

			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(Color.Transparent);
				g.CompositingMode = CompositingMode.SourceCopy;
				g.InterpolationMode = InterpolationMode.NearestNeighbor;
				g.DrawImage(source, new Rectangle(0, 0, source.Width, source.Height), 0, 0, source.Width, source.Height, GraphicsUnit.Pixel);
			}

			return bitmap;
		}

		/// <summary>
		/// Copies the pixels of a bitmap into a matrix of ARGB values indexed [x, y].
		/// </summary>
		public static int[,] ConvertBitmapToIntMatrix(Bitmap image)
		{
			int width = image.Width;
			int height = image.Height;
			int[,] matrix = new int[width, height];
			BitmapData data = image.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);

			try
			{
				int[] row = new int[width];

				for (int y = 0; y < height; y++)
				{
					Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), row, 0, width);

					for (int x = 0; x < width; x++)
						matrix[x, y] = row[x];
				}
			}
			finally
			{
				image.UnlockBits(data);
			}

			return matrix;
		}

		/// <summary>
		/// Creates a 32 bit ARGB bitmap from a matrix of ARGB values indexed [x, y].
		/// </summary>
		public static Bitmap ConvertIntMatrixToBitmap(int[,] matrix)
		{
			int width = matrix.GetLength(0);
			int height = matrix.GetLength(1);
			Bitmap image = new Bitmap(width, height, PixelFormat.Format32bppArgb);
			BitmapData data = image.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);

			try
			{
				int[] row = new int[width];

				for (int y = 0; y < height; y++)
				{
					for (int x = 0; x < width; x++)
						row[x] = matrix[x, y];

					Marshal.Copy(row, 0, new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), width);
				}
			}
			finally
			{
				image.UnlockBits(data);
			}

			return image;
		}

		#endregion Bitmap helpers

		#region Dispose

		/// <summary>Releases the image, the preview and the undo states.</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.ClearUndoStack();
				this.ClearPreview();

				if (this.image != null)
				{
					this.image.Dispose();
					this.image = null;
				}
			}

			base.Dispose(disposing);
		}

		#endregion Dispose
	}
}
