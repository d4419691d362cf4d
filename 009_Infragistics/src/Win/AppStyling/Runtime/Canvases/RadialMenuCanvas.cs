using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using Infragistics.Shared;

namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
	/// <summary>
	/// Summary description for RadialMenuCanvas.
	/// </summary>
	public class RadialMenuCanvas : CanvasBase
	{
		/// <summary>
		/// Constructor for the <see cref="T:RadialMenuCanvas"/>class.
		/// </summary>
		public RadialMenuCanvas()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The resource title replaces the Text set in InitializeComponent, so it must come
			// after that call.
			this.Text = SR.GetString("Canvases_RadialMenu_Title");
		}

		/// <summary>
		/// Loads the individual canvases into each Canvas control.
		/// </summary>
		public override bool LoadUserControls()
		{
			// Nothing is added unless the base load succeeds; after that, true is returned even if
			// the control already existed.
			bool success = base.LoadUserControls();

			if (success)
			{
				// The null check keeps repeated loads from adding a second RadialMenuCanvasUC to
				// pnlMain.
				if (this.radialMenuUC == null)
				{
					this.radialMenuUC = new RadialMenuCanvasUC();
					this.pnlMain.Controls.Add(this.radialMenuUC);
					this.radialMenuUC.Dock = DockStyle.Fill;
				}
			

				// Return true if all user controls were loaded properly
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}


		
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Text = "RadialMenuCanvas";
		}
		#endregion
		
		#region Private Instance Data
		private RadialMenuCanvasUC radialMenuUC;
		private System.ComponentModel.IContainer components;
		#endregion
	}
}
