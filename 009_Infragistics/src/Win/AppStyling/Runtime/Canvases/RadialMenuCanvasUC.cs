using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinRadialMenu;

namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
	/// <summary>
	/// The radial menu canvas's content: a right click opens a radial menu of formatting tools
	/// (bold, font, font size, colours, undo) around the mouse.
	/// </summary>
	[System.ComponentModel.ToolboxItem( false )]
	public class RadialMenuCanvasUC : UserControl
	{
		private UltraLabel lblHint;
		private UltraRadialMenu ultraRadialMenu1;

		public RadialMenuCanvasUC()
		{
			this.lblHint = new UltraLabel();
			this.lblHint.Dock = DockStyle.Fill;
			this.lblHint.Text = SR.GetString( "Canvases_Ribbon_FormattedText_RightClickHint" );
			this.lblHint.MouseUp += new MouseEventHandler( this.OnHintMouseUp );
			this.Controls.Add( this.lblHint );

			this.ultraRadialMenu1 = new UltraRadialMenu();
			foreach ( string tool in new string[] { "Bold", "Font", "FontSize", "Color", "FillColor", "FontColor", "HighlightColor", "Undo" } )
			{
				RadialMenuTool menuTool = new RadialMenuTool( tool );
				menuTool.Text = SR.GetString( "Canvases_RadialMenu_Tools_" + tool + "_Caption" );
				this.ultraRadialMenu1.Tools.Add( menuTool );
			}
		}

		private void OnHintMouseUp( object sender, MouseEventArgs e )
		{
			if ( e.Button == MouseButtons.Right )
				this.ultraRadialMenu1.Show( this, this.lblHint.PointToScreen( e.Location ) );
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
				this.ultraRadialMenu1.Dispose();

			base.Dispose( disposing );
		}
	}
}
