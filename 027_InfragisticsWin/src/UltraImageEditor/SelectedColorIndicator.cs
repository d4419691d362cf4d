using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Shows the fore color in a box over the back color box; a click switches the two colors.
	/// </summary>
	public class SelectedColorIndicator : Control
	{
		#region Members

		private Color selectedForeColor = Color.Black;
		private Color selectedBackColor = Color.White;
		private int maximumBoxSize = 0;

		#endregion Members

		#region Constructor

		/// <summary>Creates the indicator with black over white.</summary>
		public SelectedColorIndicator()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
		}

		#endregion Constructor

		#region Properties and events

		/// <summary>The fore color shown.</summary>
		public Color SelectedForeColor
		{
			get { return this.selectedForeColor; }
			set
			{
				this.selectedForeColor = value;
				this.Invalidate();
			}
		}

		/// <summary>The back color shown.</summary>
		public Color SelectedBackColor
		{
			get { return this.selectedBackColor; }
			set
			{
				this.selectedBackColor = value;
				this.Invalidate();
			}
		}

		/// <summary>The largest size of a color box in pixels; 0 lets the boxes grow with the control.</summary>
		public int MaximumBoxSize
		{
			get { return this.maximumBoxSize; }
			set
			{
				this.maximumBoxSize = Math.Max(0, value);
				this.Invalidate();
			}
		}

		/// <summary>Raised after the fore and back colors were switched.</summary>
		public event EventHandler ColorsSwitched;

		/// <summary>Raises the ColorsSwitched event.</summary>
		protected virtual void OnColorsSwitched(EventArgs e)
		{
			if (this.ColorsSwitched != null)
				this.ColorsSwitched(this, e);
		}

		#endregion Properties and events

		#region Painting and mouse

		private int BoxSize
		{
			get
			{
				int size = Math.Min(this.ClientSize.Width, this.ClientSize.Height) * 2 / 3;

				if (this.maximumBoxSize > 0)
					size = Math.Min(size, this.maximumBoxSize);

				return Math.Max(1, size);
			}
		}

		/// <summary>Draws the back color box at the bottom right and the fore color box over it at the top left.</summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			int size = this.BoxSize;
			int total = size + size / 2;
			int left = Math.Max(0, (this.ClientSize.Width - total) / 2);
			int top = Math.Max(0, (this.ClientSize.Height - total) / 2);

			DrawBox(e.Graphics, new Rectangle(left + size / 2, top + size / 2, size, size), this.selectedBackColor);
			DrawBox(e.Graphics, new Rectangle(left, top, size, size), this.selectedForeColor);
		}

		private static void DrawBox(Graphics g, Rectangle bounds, Color color)
		{
			if (color.A == 0)
			{
				using (HatchBrush hatch = new HatchBrush(HatchStyle.DiagonalCross, Color.Gray, Color.White))
					g.FillRectangle(hatch, bounds);
			}
			else
			{
				using (SolidBrush brush = new SolidBrush(color))
					g.FillRectangle(brush, bounds);
			}

			g.DrawRectangle(SystemPens.ControlDarkDark, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
		}

		/// <summary>A left click switches the fore and back colors.</summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			if (e.Button != MouseButtons.Left)
				return;

			Color fore = this.selectedForeColor;
			this.selectedForeColor = this.selectedBackColor;
			this.selectedBackColor = fore;
			this.Invalidate();

			this.OnColorsSwitched(EventArgs.Empty);
		}

		#endregion Painting and mouse
	}
}
