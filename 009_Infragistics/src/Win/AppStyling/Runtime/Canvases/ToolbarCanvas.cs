using System;
using System.IO;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
	/// <summary>
	/// The toolbars canvas: a menu bar and a toolbar of the sample tools of each kind, docked
	/// within the canvas. It keeps the starting layout so that ResetLayout can bring it back.
	/// </summary>
	public class ToolbarCanvas : CanvasBase
	{
		private UltraToolbarsManager ultraToolbarsManager1;
		private UltraPanel pnlContent;
		private MemoryStream msToolbarsLayout;

		public ToolbarCanvas()
		{
			this.Text = SR.GetString( "Canvases_Toolbars_Title" );
		}

		public override bool LoadUserControls()
		{
			if ( !base.LoadUserControls() )
				return false;

			if ( this.ultraToolbarsManager1 == null )
			{
				this.pnlContent = new UltraPanel();
				this.pnlContent.Dock = DockStyle.Fill;
				this.pnlMain.Controls.Add( this.pnlContent );
				this.ultraToolbarsManager1 = new UltraToolbarsManager();
				this.ultraToolbarsManager1.DockWithinContainer = this.pnlContent;
				this.BuildToolbars();

				this.msToolbarsLayout = new MemoryStream();
				this.ultraToolbarsManager1.SaveAsBinary( this.msToolbarsLayout, false );
			}
			return true;
		}

		/// <summary>
		/// Brings back the toolbars as they were when the canvas was loaded.
		/// </summary>
		public void ResetLayout()
		{
			if ( this.ultraToolbarsManager1 == null || this.msToolbarsLayout == null )
				return;

			this.msToolbarsLayout.Position = 0;
			this.ultraToolbarsManager1.LoadFromBinary( this.msToolbarsLayout );
		}

		private void BuildToolbars()
		{
			PopupMenuTool popup = Tool( new PopupMenuTool( "PopupMenu" ), "Canvases_Toolbars_PopupMenu" );
			PopupMenuTool tearoff = Tool( new PopupMenuTool( "TearoffMenu" ), "Canvases_Toolbars_TearoffMenu" );
			PopupMenuTool bigMenu = Tool( new PopupMenuTool( "BigMenu" ), "Canvases_Toolbars_BigMenu" );
			LabelTool label = Tool( new LabelTool( "Label" ), "Canvases_Toolbars_LabelTool" );
			TextBoxTool text = Tool( new TextBoxTool( "TextBox" ), "Canvases_Toolbars_TextBoxTool" );
			ComboBoxTool combo = Tool( new ComboBoxTool( "ComboBox" ), "Canvases_Toolbars_ComboBoxTool" );
			MaskedEditTool masked = Tool( new MaskedEditTool( "MaskedEdit" ), "Canvases_Toolbars_MaskedEditTool" );
			PopupColorPickerTool color = Tool( new PopupColorPickerTool( "ColorPicker" ), "Canvases_Toolbars_ColorPicker" );
			this.ultraToolbarsManager1.Tools.AddRange( new ToolBase[] { popup, tearoff, bigMenu, label, text, combo, masked, color } );
			popup.Tools.AddTool( "Label" );
			tearoff.Tools.AddTool( "ColorPicker" );
			bigMenu.Tools.AddTool( "PopupMenu" );
			bigMenu.Tools.AddTool( "TearoffMenu" );

			UltraToolbar menuBar = new UltraToolbar( "MenuBar" );
			menuBar.IsMainMenuBar = true;
			menuBar.DockedRow = 0;
			menuBar.NonInheritedTools.AddRange( new ToolBase[] { new PopupMenuTool( "BigMenu" ), new PopupMenuTool( "PopupMenu" ), new PopupMenuTool( "TearoffMenu" ) } );
			UltraToolbar toolbar = new UltraToolbar( "Tools" );
			toolbar.DockedRow = 1;
			toolbar.NonInheritedTools.AddRange( new ToolBase[] { new LabelTool( "Label" ), new TextBoxTool( "TextBox" ), new ComboBoxTool( "ComboBox" ), new MaskedEditTool( "MaskedEdit" ), new PopupColorPickerTool( "ColorPicker" ) } );
			this.ultraToolbarsManager1.Toolbars.AddRange( new UltraToolbar[] { menuBar, toolbar } );
		}

		private static T Tool<T>( T tool, string captionKey ) where T : ToolBase
		{
			tool.SharedProps.Caption = SR.GetString( captionKey );
			return tool;
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && this.ultraToolbarsManager1 != null )
				this.ultraToolbarsManager1.Dispose();
			base.Dispose( disposing );
		}
	}
}
