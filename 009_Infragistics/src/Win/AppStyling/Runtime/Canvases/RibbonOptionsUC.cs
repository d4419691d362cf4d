using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
	/// <summary>
	/// The ribbon canvas's options: a button that asks for the ribbon's starting layout back
	/// (ResetToolbarsLayout), enabled once the canvas has given it the ribbon's manager.
	/// </summary>
	[ToolboxItem( false )]
	public class RibbonOptionsUC : UserControl
	{
		private UltraButton btnResetLayout;
		private UltraToolbarsManager toolbarsManager;

		public event EventHandler ResetToolbarsLayout;

		public RibbonOptionsUC()
		{
			this.btnResetLayout = new UltraButton();
			this.btnResetLayout.Location = new Point( 8, 8 );
			this.btnResetLayout.Size = new Size( 180, 24 );
			this.btnResetLayout.Text = SR.GetString( "OptionsDialog_ResetLayoutButton_Caption" );
			this.btnResetLayout.Enabled = false;
			this.btnResetLayout.Click += new EventHandler( this.btnResetLayout_Click );
			this.Controls.Add( this.btnResetLayout );
			this.Size = new Size( 200, 40 );
		}

		/// <summary>
		/// The manager of the ribbon whose layout the options reset.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.toolbarsManager; }
			set
			{
				this.toolbarsManager = value;
				this.btnResetLayout.Enabled = value != null;
			}
		}

		private void btnResetLayout_Click( object sender, EventArgs e )
		{
			if ( this.ResetToolbarsLayout != null )
				this.ResetToolbarsLayout( this, EventArgs.Empty );
		}
	}
}
