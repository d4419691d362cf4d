using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Misc;

namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
	/// <summary>
	/// The splitters: a label docked to each side of the canvas, each with an UltraSplitter that
	/// resizes it, around a filled centre.
	/// </summary>
	public class SplittersCanvas : CanvasBase
	{
		public SplittersCanvas()
		{
			this.InitializeComponent();

			this.Text = SR.GetString( "Canvases_Splitters_Title" );
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			Panel centre = new Panel();
			centre.Dock = DockStyle.Fill;
			this.pnlMain.Controls.Add( centre );
			foreach ( string side in new string[] { "Top", "Bottom", "Left", "Right" } )
			{
				DockStyle dock = side == "Top" ? DockStyle.Top : side == "Bottom" ? DockStyle.Bottom : side == "Left" ? DockStyle.Left : DockStyle.Right;

				UltraSplitter splitter = new UltraSplitter();
				splitter.Dock = dock;
				this.pnlMain.Controls.Add( splitter );

				UltraLabel label = new UltraLabel();
				label.Name = "lblDocked" + side;
				label.Text = SR.GetString( "Canvases_Splitters_lblDocked" + side + "_Caption" );
				label.Dock = dock;
				label.Size = new Size( 120, 60 );
				this.pnlMain.Controls.Add( label );
			}
			this.Name = "SplittersCanvas";
			this.ResumeLayout( false );
		}
	}
}
