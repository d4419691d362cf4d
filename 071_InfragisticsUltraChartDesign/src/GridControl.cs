using System.Drawing;
using System.Windows.Forms;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Resources.Editor
{
	/// <summary>
	/// Shows a chart's axes (<see cref="Grid"/>) as a small picture: each visible axis as a line,
	/// with its major grid lines, on a bar filled as <see cref="PE"/> says.
	/// </summary>
	public class GridControl : Control
	{
		private ChartGridAppearance grid;
		private PaintElement pe = new PaintElement();

		public GridControl()
		{
			this.SetStyle( ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true );
			this.BackColor = Color.White;
		}

		public ChartGridAppearance Grid
		{
			get { return this.grid; }
			set { this.grid = value; this.Invalidate(); }
		}

		public PaintElement PE
		{
			get { return this.pe; }
			set { this.pe = value; this.Invalidate(); }
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );
			// Nothing is drawn until Grid is set.
			if ( null == this.grid )
				return;
			// The plot leaves 20 pixels on the left and bottom and 10 on the top and right. For
			// example, a 200×100 control gives a plot from (20,10) to (190,80).
			Rectangle plot = new Rectangle( 20, 10, this.Width - 30, this.Height - 30 );
			using ( Pen axis = new Pen( Color.Black, 2 ) )
			using ( Pen line = new Pen( Color.LightGray ) )
			{
				// i from 1 to 3 draws the three lines at the quarters. The edges are left to the
				// axis lines.
				for ( int i = 1; i < 4; i++ )
				{
					if ( this.grid.Y.MajorGridLines.Visible )
						e.Graphics.DrawLine( line, plot.Left, plot.Top + plot.Height * i / 4, plot.Right, plot.Top + plot.Height * i / 4 );
					if ( this.grid.X.MajorGridLines.Visible )
						e.Graphics.DrawLine( line, plot.Left + plot.Width * i / 4, plot.Top, plot.Left + plot.Width * i / 4, plot.Bottom );
				}
				// The axes are drawn after the grid lines so they lie on top of them.
				if ( this.grid.X.Visible )
					e.Graphics.DrawLine( axis, plot.Left, plot.Bottom, plot.Right, plot.Bottom );
				if ( this.grid.Y.Visible )
					e.Graphics.DrawLine( axis, plot.Left, plot.Top, plot.Left, plot.Bottom );
				if ( this.grid.X2.Visible )
					e.Graphics.DrawLine( axis, plot.Left, plot.Top, plot.Right, plot.Top );
				if ( this.grid.Y2.Visible )
					e.Graphics.DrawLine( axis, plot.Right, plot.Top, plot.Right, plot.Bottom );
			}
		}
	}
}
