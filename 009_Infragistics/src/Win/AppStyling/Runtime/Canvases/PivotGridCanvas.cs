using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
	/// <summary>
	/// The pivot grid canvas: the pivot grid and its data selector over the sample sports budgets
	/// of PivotGridCanvasUC.
	/// </summary>
	public class PivotGridCanvas : CanvasBase
	{
		private PivotGridCanvasUC pivotGridCanvasUC;

		public PivotGridCanvas()
		{
			this.Text = SR.GetString( "Canvases_PivotGrid_Title" );
		}

		public override bool LoadUserControls()
		{
			if ( !base.LoadUserControls() )
				return false;

			if ( this.pivotGridCanvasUC == null )
			{
				this.pivotGridCanvasUC = new PivotGridCanvasUC();
				this.pivotGridCanvasUC.Dock = DockStyle.Fill;
				this.pnlMain.Controls.Add( this.pivotGridCanvasUC );
			}
			return true;
		}
	}
}
