/*
 * Shows a small red marker window that points at where a dragged item will be dropped. The control
 * adds itself to the grid's form, or to the grid's topmost ancestor when no form is found, and
 * starts hidden. Display positions it from a screen point, offset by the arrow size along the drop
 * orientation, and shows it the first time. Painting skips the background and fills the invalid
 * area with red.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	internal partial class DropGuideWnd : System.Windows.Forms.Control 
	{
		private UltraGrid            grid			        = null;
		private Bitmap               bitmap                 = null;
		private bool                          regionSet     = false;
		private bool                          wasLastSetupHorizontalOrientation = false;

	#region Fields used by sizing functions

		private const int ARROW_HEIGHT                  = 9;
		private const int ARROW_WIDTH                   = 9;
		private const int TAIL_HEIGHT                   = 3;
		private const int TAIL_OFFSET                   = 3;
		private const int TOTAL_ARROW_HEIGHT            = ARROW_HEIGHT + TAIL_HEIGHT;

		
	#endregion Fields used by sizing functions

		internal DropGuideWnd( UltraGrid grid ) 
		{
			this.grid = grid;

			this.bitmap = null;
			this.regionSet = false;

			this.CreateDragWindow();

			this.Width = 30;
			this.Height = 50;
		}

		/// <summary>
		/// The control is re-added only when the host differs from its current parent. Exceptions
		/// from FindForm or from the parent walk are ignored, and the walk keeps the last parent it
		/// reached.
		/// </summary>
		internal void EnsureCorrectParent()
		{
			if ( this.IsDisposed )
				return;
			
			Control parent = null;

			try
			{
				parent = ((Control)this.grid).FindForm();
			}
			catch ( Exception )	
			{
			}

			if ( null == parent )
			{
				parent = this.grid;

				try
				{
					while ( null != parent.Parent )
						parent = parent.Parent;
				}
				catch ( Exception )	
				{
				}
			}

			if ( this.Parent == parent )
				return;

			parent.Controls.Add (this);
			this.BringToFront();
		}


		protected bool CreateDragWindow()
		{
			// Returns early once the handle exists. Styles are set before the control is parented
			// and created, and zero bounds with Visible false keep it hidden until Display.
			if ( this.Created  )
				return true;

			SetStyle( ControlStyles.DoubleBuffer,      true );
			SetStyle( ControlStyles.Selectable,        false);
			SetStyle( ControlStyles.StandardClick,     false );

			this.BackColor       = SystemColors.WindowFrame;

			EnsureCorrectParent();

			SetBounds( 0, 0, 0, 0 );
			CreateControl();
			this.BringToFront();

			this.Visible = false;

			return true;
		}

		internal bool Reset()
		{
			this.bitmap         = null;
			regionSet         = false;

			return true;
		}
		
		private bool Show( System.Drawing.Point point )
		{
			Move( point, true );
			
			Visible = true;
			Update ();

			return true;
		}


		private bool Move( System.Drawing.Point point )
		{
			return Move( point, true );
		}

		private bool Move( System.Drawing.Point point, bool repaint )
		{
			// Callers pass screen coordinates, which are converted into the host's client
			// coordinates before the move.
			if ( this.Parent != null )
				point = this.Parent.PointToClient( point );

			Location = point;

			if ( repaint )
			{
				Invalidate();
				Update();
			}

			return true;
		}
		

		internal bool Display( System.Drawing.Point point, 
			System.Drawing.Rectangle itemBounds, 
			bool orientationHorizontal )
		{
			// Example: a horizontal drop at (100, 200) places the window at (88, 196), that is
			// left by the 12-pixel total arrow height and up by 4. A vertical drop swaps the two
			// shifts.
			System.Drawing.Point guidePoint = point;
			
			if ( orientationHorizontal )
			{
				guidePoint.Y -= 4;
				guidePoint.X -= TOTAL_ARROW_HEIGHT;
			}
			else
			{
				guidePoint.Y -= TOTAL_ARROW_HEIGHT;
				guidePoint.X -= 4;
			}

			Setup ( itemBounds, orientationHorizontal );
			
			if ( this.Visible )
				Move( guidePoint );
			else
				Show( guidePoint );
			
			return true;
		}

		internal void SetBitmap( Bitmap newBitmap,
			int width,
			int height )
		{
			// width and height are not used; only the bitmap reference is kept.
			this.bitmap = newBitmap;
		}

		/// <summary>
		/// Left empty so the background is not painted separately before OnPaint fills the area.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			Brush hatchBrush = Brushes.Red;
			if(hatchBrush != null)
				pe.Graphics.FillRectangle(hatchBrush, pe.ClipRectangle);
		}

		internal Bitmap GetBitmap()
		{
			return this.bitmap;
		}
	}
}
