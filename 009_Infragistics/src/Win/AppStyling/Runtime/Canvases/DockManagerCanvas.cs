using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
	/// <summary>
	/// The dock manager canvas: panes of sample controls docked left, right and at the bottom of
	/// the canvas and one floating, with DockOptionsUC as its options control. The floating pane
	/// shows only while the canvas is the active one; ResetLayout docks the panes as they started.
	/// </summary>
	public class DockManagerCanvas : CanvasBase
	{
		private UltraDockManager ultraDockManager1;
		private ContainerControl pnlContent;
		private DockOptionsUC dockOptions;
		private MemoryStream msDockLayout;
		private bool showFloatingWindows = true;

		public DockManagerCanvas()
		{
			this.Text = SR.GetString( "Canvases_DockManager_Title" );
		}

		public override bool LoadUserControls()
		{
			if ( !base.LoadUserControls() )
				return false;

			if ( this.ultraDockManager1 == null )
			{
				this.pnlContent = new ContainerControl();
				this.pnlContent.Dock = DockStyle.Fill;
				this.pnlMain.Controls.Add( this.pnlContent );
				this.ultraDockManager1 = new UltraDockManager();
				this.ultraDockManager1.HostControl = this.pnlContent;
				this.ultraDockManager1.DockControls( new Control[] { Pane( new UltraExplorerBar(), "Canvases_DockManager_ExplorerBarPane" ) }, DockedLocation.DockedLeft );
				this.ultraDockManager1.DockControls( new Control[] { Pane( new UltraColorPicker(), "Canvases_DockManager_ColorPickerPane" ) }, DockedLocation.DockedRight );
				this.ultraDockManager1.DockControls( new Control[] { Pane( new UltraMaskedEdit(), "Canvases_DockManager_MaskedEditPane" ) }, DockedLocation.DockedBottom );
				this.ultraDockManager1.DockControls( new Control[] { Pane( new UltraMonthViewMulti(), "Canvases_DockManager_MonthViewMultiPane" ) }, DockedLocation.Floating );

				this.msDockLayout = new MemoryStream();
				this.ultraDockManager1.SaveAsBinary( this.msDockLayout );
				this.ApplyFloatingWindows();
			}
			if ( this.dockOptions == null )
			{
				this.dockOptions = new DockOptionsUC();
				this.dockOptions.DockManager = this.ultraDockManager1;
				this.dockOptions.ResetDockManagerCanvas += new EventHandler( this.dockOptions_ResetDockManagerCanvas );
				this.OptionsControl = this.dockOptions;
			}
			return true;
		}

		/// <summary>
		/// Whether the floating panes are shown; the dialog shows them only while the canvas is
		/// the active one.
		/// </summary>
		public bool ShowFloatingWindows
		{
			get { return this.showFloatingWindows; }
			set
			{
				this.showFloatingWindows = value;
				this.ApplyFloatingWindows();
			}
		}

		/// <summary>
		/// Docks the panes as they were when the canvas was loaded, and the options with them.
		/// </summary>
		public void ResetLayout()
		{
			if ( this.ultraDockManager1 != null && this.msDockLayout != null )
			{
				this.msDockLayout.Position = 0;
				this.ultraDockManager1.LoadFromBinary( this.msDockLayout );
				this.ApplyFloatingWindows();
			}
			if ( this.dockOptions != null )
				this.dockOptions.ResetLayout();
		}

		private void ApplyFloatingWindows()
		{
			if ( this.ultraDockManager1 == null )
				return;

			foreach ( DockableControlPane pane in this.ultraDockManager1.ControlPanes )
			{
				if ( pane.DockAreaPane != null && pane.DockAreaPane.DockedLocation == DockedLocation.Floating )
					pane.Closed = !this.showFloatingWindows;
			}
		}

		private static Control Pane( Control control, string textKey )
		{
			control.Text = SR.GetString( textKey );
			control.Size = new Size( 200, 150 );
			return control;
		}

		private void dockOptions_ResetDockManagerCanvas( object sender, EventArgs e )
		{
			if ( this.ultraDockManager1 != null && this.msDockLayout != null )
			{
				this.msDockLayout.Position = 0;
				this.ultraDockManager1.LoadFromBinary( this.msDockLayout );
				this.ApplyFloatingWindows();
			}
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && this.ultraDockManager1 != null )
				this.ultraDockManager1.Dispose();
			base.Dispose( disposing );
		}
	}
}
