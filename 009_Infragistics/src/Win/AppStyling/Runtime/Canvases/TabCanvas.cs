using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabControl;

namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
	/// <summary>
	/// The tab canvas: a tab control of three tabs in the style the options keep.
	/// </summary>
	public class TabCanvas : CanvasBase
	{
		private UltraTabControl ultraTabControl1;

		public TabCanvas()
		{
			this.InitializeComponent();

			this.Text = SR.GetString( "Canvases_Tabs_Title" );
			this.ApplyOptions();
		}

		/// <summary>
		/// Puts the tab options back to their defaults and the tab control with them.
		/// </summary>
		public void ResetLayout()
		{
			if ( CanvasBase.CanvasOptions != null )
				CanvasBase.CanvasOptions.ResetSection( "TabCanvas" );

			this.ApplyOptions();
		}

		private void ApplyOptions()
		{
			if ( CanvasBase.CanvasOptions != null )
				this.ultraTabControl1.Style = CanvasBase.CanvasOptions.TabStyle;
		}

		private void InitializeComponent()
		{
			this.ultraTabControl1 = new UltraTabControl();
			this.SuspendLayout();
			for ( int i = 1; i <= 3; i++ )
				this.ultraTabControl1.Tabs.Add( "Tab" + i, "Tab " + i );
			this.ultraTabControl1.Dock = DockStyle.Fill;
			this.pnlMain.Controls.Add( this.ultraTabControl1 );
			this.Name = "TabCanvas";
			this.ResumeLayout( false );
		}
	}
}
