using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
	/// <summary>
	/// The misc canvas: the grid with its print previews, the expandable group box and the status
	/// bar of MiscCanvasUC.
	/// </summary>
	public class MiscCanvas : CanvasBase
	{
		private MiscCanvasUC miscCanvasUC;

		public MiscCanvas()
		{
			this.Text = SR.GetString( "Canvases_Misc_Title" );
		}

		public override bool LoadUserControls()
		{
			if ( !base.LoadUserControls() )
				return false;

			if ( this.miscCanvasUC == null )
			{
				this.miscCanvasUC = new MiscCanvasUC( null );
				this.miscCanvasUC.Dock = DockStyle.Fill;
				this.pnlMain.Controls.Add( this.miscCanvasUC );
			}
			return true;
		}

		/// <summary>
		/// Generates the print preview again (after the style library changed).
		/// </summary>
		public void ResetPrintPreview()
		{
			if ( this.miscCanvasUC != null )
				this.miscCanvasUC.RefreshPrintPreview();
		}
	}
}
