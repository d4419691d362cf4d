using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// A palette of color boxes: a click with the left mouse button chooses the fore color, with the
	/// right button the back color.
	/// </summary>
	public class ColorSelector : Control
	{
		#region Constants

		private const int BOX_SIZE = 16;
		private const int BOX_SPACING = 3;

		#endregion Constants

		#region Members

		private static readonly Color[] paletteColors = new Color[]
		{
			Color.Transparent, Color.Black, Color.White, Color.Gray, Color.Silver, Color.DimGray,
			Color.Maroon, Color.Red, Color.Olive, Color.Yellow, Color.Green, Color.Lime,
			Color.Teal, Color.Aqua, Color.Navy, Color.Blue, Color.Purple, Color.Fuchsia,
			Color.Orange, Color.Brown, Color.Pink, Color.Gold, Color.DarkGreen, Color.SkyBlue,
			Color.Indigo, Color.Violet, Color.Coral, Color.Tan,
		};

		#endregion Members

		#region Constructor

		/// <summary>Creates the palette.</summary>
		public ColorSelector()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
		}

		#endregion Constructor

		#region Events

		/// <summary>Raised when a color box was clicked.</summary>
		public event ColorSelectedEventHandler ColorSelected;

		/// <summary>Raises the ColorSelected event.</summary>
		protected virtual void OnColorSelected(ColorSelectedEventArgs e)
		{
			if (this.ColorSelected != null)
				this.ColorSelected(this, e);
		}

		#endregion Events

		#region Layout

		/// <summary>The number of colors in the palette.</summary>
		public int ColorCount
		{
			get { return paletteColors.Length; }
		}

		/// <summary>The color of a box of the palette.</summary>
		public Color GetColor(int index)
		{
			return paletteColors[index];
		}

		/// <summary>The index of a color in the palette, or -1.</summary>
		public int IndexOf(Color color)
		{
			for (int i = 0; i < paletteColors.Length; i++)
				if (paletteColors[i].ToArgb() == color.ToArgb())
					return i;

			return -1;
		}

		private int Columns
		{
			get { return Math.Max(1, (this.ClientSize.Width - BOX_SPACING) / (BOX_SIZE + BOX_SPACING)); }
		}

		/// <summary>The client rectangle of a color box; the boxes wrap in rows across the width.</summary>
		public Rectangle GetColorBounds(int index)
		{
			int columns = this.Columns;

			return new Rectangle(
				BOX_SPACING + (index % columns) * (BOX_SIZE + BOX_SPACING),
				BOX_SPACING + (index / columns) * (BOX_SIZE + BOX_SPACING),
				BOX_SIZE, BOX_SIZE);
		}

		private int IndexFromPoint(Point point)
		{
			for (int i = 0; i < paletteColors.Length; i++)
				if (this.GetColorBounds(i).Contains(point))
					return i;

			return -1;
		}

		#endregion Layout

		#region Painting and mouse

		/// <summary>Draws the color boxes; the transparent one is hatched.</summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			for (int i = 0; i < paletteColors.Length; i++)
			{
				Rectangle bounds = this.GetColorBounds(i);

				if (paletteColors[i].A == 0)
				{
					using (HatchBrush hatch = new HatchBrush(HatchStyle.DiagonalCross, Color.Gray, Color.White))
						e.Graphics.FillRectangle(hatch, bounds);
				}
				else
				{
					using (SolidBrush brush = new SolidBrush(paletteColors[i]))
						e.Graphics.FillRectangle(brush, bounds);
				}

				e.Graphics.DrawRectangle(SystemPens.ControlDark, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
			}
		}

		/// <summary>Chooses the clicked color: left button for the fore color, right button for the back color.</summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			if (e.Button != MouseButtons.Left && e.Button != MouseButtons.Right)
				return;

			int index = this.IndexFromPoint(e.Location);

			if (index < 0)
				return;

			ImageEditColorType type = e.Button == MouseButtons.Left ? ImageEditColorType.ForeColor : ImageEditColorType.BackColor;
			this.OnColorSelected(new ColorSelectedEventArgs(paletteColors[index], type));
		}

		#endregion Painting and mouse
	}
}
