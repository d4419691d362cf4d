using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Misc;

namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
	/// <summary>
	/// The panels: an UltraPanel with a button docked to each side, and a tile panel of seven tiles.
	/// </summary>
	public class PanelsCanvas : CanvasBase
	{
		private UltraPanel ultraPanel1;
		private UltraTilePanel ultraTilePanel1;

		public PanelsCanvas()
		{
			this.InitializeComponent();

			this.Text = SR.GetString( "Canvases_Panels_Title" );
		}

		private void InitializeComponent()
		{
			this.ultraPanel1 = new UltraPanel();
			this.ultraTilePanel1 = new UltraTilePanel();
			this.SuspendLayout();
			this.ultraPanel1.Location = new Point( 20, 20 );
			this.ultraPanel1.Size = new Size( 300, 220 );
			foreach ( string side in new string[] { "Top", "Bottom", "Left", "Right" } )
			{
				UltraButton button = new UltraButton();
				button.Name = "btn" + side;
				button.Text = SR.GetString( "Canvases_Panels_UltraPanel_btn" + side + "_Caption" );
				button.Dock = side == "Top" ? DockStyle.Top : side == "Bottom" ? DockStyle.Bottom : side == "Left" ? DockStyle.Left : DockStyle.Right;
				button.Size = new Size( 70, 28 );
				this.ultraPanel1.ClientArea.Controls.Add( button );
			}
			this.ultraTilePanel1.Location = new Point( 340, 20 );
			this.ultraTilePanel1.Size = new Size( 420, 320 );
			for ( int i = 1; i <= 7; i++ )
			{
				Label content = new Label();
				content.Text = SR.GetString( "Canvases_Panels_tile" + i + "Content_Caption" );
				this.ultraTilePanel1.Tiles.Add( new UltraTile( SR.GetString( "Canvases_Panels_ultraTile" + i + "_Caption" ), content ) );
			}
			this.pnlMain.Controls.Add( this.ultraPanel1 );
			this.pnlMain.Controls.Add( this.ultraTilePanel1 );
			this.Name = "PanelsCanvas";
			this.ResumeLayout( false );
		}
	}
}
