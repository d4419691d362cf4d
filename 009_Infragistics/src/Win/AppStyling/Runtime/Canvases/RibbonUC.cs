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
	/// The ribbon canvas's content: a toolbars manager docked within the control whose ribbon shows
	/// a Home and an Insert tab of sample tools and a quick access toolbar, above a text area.
	/// </summary>
	[ToolboxItem( false )]
	public class RibbonUC : UserControl
	{
		private UltraToolbarsManager ultraToolbarsManager1;
		private UltraLabel lblContent;

		public RibbonUC()
		{
			this.lblContent = new UltraLabel();
			this.lblContent.Dock = DockStyle.Fill;
			this.lblContent.Text = SR.GetString( "Canvases_Ribbon_FormattedText_RightClickHint" );
			this.Controls.Add( this.lblContent );
			this.Size = new Size( 600, 400 );

			this.ultraToolbarsManager1 = new UltraToolbarsManager();
			this.ultraToolbarsManager1.DockWithinContainer = this;

			ButtonTool paste = Tool( new ButtonTool( "Paste" ), "Canvases_Ribbon_ButtonTool" );
			FontListTool font = Tool( new FontListTool( "Font" ), "Canvases_Ribbon_FontGroup" );
			StateButtonTool option1 = Tool( new StateButtonTool( "Option1", "Options" ), "Canvases_Ribbon_GlyphOption1" );
			StateButtonTool option2 = Tool( new StateButtonTool( "Option2", "Options" ), "Canvases_Ribbon_GlyphOption2" );
			StateButtonTool check = Tool( new StateButtonTool( "CheckBox" ), "Canvases_Ribbon_GlyphCheckbox" );
			PopupMenuTool menu = Tool( new PopupMenuTool( "PopupMenu" ), "Canvases_Ribbon_PopupMenuTool" );
			TextBoxTool text = Tool( new TextBoxTool( "TextBox" ), "Canvases_Ribbon_TextBoxTool" );
			ButtonTool newTool = Tool( new ButtonTool( "New" ), "Canvases_Ribbon_ApplicationMenuTool_Caption_New" );
			ButtonTool open = Tool( new ButtonTool( "Open" ), "Canvases_Ribbon_ApplicationMenuTool_Caption_Open" );
			ButtonTool save = Tool( new ButtonTool( "Save" ), "Canvases_Ribbon_ApplicationMenuTool_Caption_Save" );
			this.ultraToolbarsManager1.Tools.AddRange( new ToolBase[] { paste, font, option1, option2, check, menu, text, newTool, open, save } );
			menu.Tools.AddTool( "New" );
			menu.Tools.AddTool( "Open" );

			Ribbon ribbon = this.ultraToolbarsManager1.Ribbon;
			RibbonTab home = ribbon.Tabs.Add( "Home" );
			home.Caption = SR.GetString( "Canvases_Ribbon_HomeTab_Caption" );
			Group( home, "Clipboard", "Canvases_Ribbon_ClipboardGroup", "Paste" );
			Group( home, "Font", "Canvases_Ribbon_FontGroup", "Font" );
			Group( home, "Paragraph", "Canvases_Ribbon_ParagraphGroup", "Option1", "Option2" );
			RibbonTab insert = ribbon.Tabs.Add( "Insert" );
			insert.Caption = SR.GetString( "Canvases_Ribbon_InsertTab_Caption" );
			Group( insert, "Misc", "Canvases_Ribbon_MiscGroup", "PopupMenu", "TextBox" );
			Group( insert, "Misc2", "Canvases_Ribbon_MiscGroup2", "CheckBox" );
			ribbon.QuickAccessToolbar.Tools.AddTool( "New" );
			ribbon.QuickAccessToolbar.Tools.AddTool( "Open" );
			ribbon.QuickAccessToolbar.Tools.AddTool( "Save" );
			ribbon.Visible = true;
		}

		/// <summary>
		/// The manager whose ribbon the control shows.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.ultraToolbarsManager1; }
		}

		private static T Tool<T>( T tool, string captionKey ) where T : ToolBase
		{
			tool.SharedProps.Caption = SR.GetString( captionKey );
			return tool;
		}

		private static void Group( RibbonTab tab, string key, string captionKey, params string[] tools )
		{
			RibbonGroup group = tab.Groups.Add( key );
			group.Caption = SR.GetString( captionKey );
			foreach ( string tool in tools )
				group.Tools.AddTool( tool );
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
				this.ultraToolbarsManager1.Dispose();
			base.Dispose( disposing );
		}
	}
}
