/*
 * Builds the toolbar customize dialog around a toolbars manager's designer-info object, and all of
 * its setup happens in the constructor. It runs the designer-generated initialization, keeps the
 * manager and the design-mode flag, and matches the fade-delay editor's look to the manager's
 * resolved toolbar style. It then binds three property grids to the manager's component and picks
 * a border style and minimum size from design mode and trust level. Last, it widens the Close and
 * Keyboard buttons to fit their text and lays them out right to left from the client area's right
 * edge.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Win.AppStyling.Helpers;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.Misc.Internal;
using Infragistics.Win.UltraWinToolbars.Design;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using System.Linq;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Summary description for CustomizeDialog.
	/// </summary>
	public partial class CustomizeDialog : System.Windows.Forms.Form, IOwnedForm
	{
		private Infragistics.Win.Misc.UltraLabel label2;
		private Infragistics.Win.Misc.UltraLabel label3;
		private Infragistics.Win.Misc.UltraLabel label7;
		private Infragistics.Win.Misc.UltraButton cmdClose;
		/// <summary>
		/// Assigned once in the constructor from its argument; the property grid setup reads
		/// ComponentForPropertyGrid through this field.
		/// </summary>
		private Infragistics.Win.UltraWinToolbars.IUltraToolbarsManagerDesignerInfo toolbarsManager;
		private System.Windows.Forms.ListBox lstCategories;
		private Infragistics.Win.Misc.UltraLabel label8;
		private System.Windows.Forms.Panel pnlTools;
		bool ignoreCategoryPropChange = false;
		private Infragistics.Win.Misc.UltraButton cmdKeyboard;
		private Infragistics.Win.Misc.UltraButton cmdCommandDescription;
		private Infragistics.Win.Misc.UltraButton cmdModifySelection;
		private Infragistics.Win.Misc.UltraButton cmdResetUsageData;


		private Infragistics.Win.UltraWinEditors.UltraComboEditor coMenuAnimations;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chLargeIconsOnMenus;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chAlwaysShowFullMenus;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chShowFullMenusAfterShortDelay;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chFontNamesInFont;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chShowToolTips;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chShowShortcutKeys;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chLargeIconsOnToolbars;
		bool ignoreToolbarVisiblePropChange = false;
		private Infragistics.Win.Misc.UltraButton cmdDeleteTool;
		private Infragistics.Win.Misc.UltraButton cmdNewTool;
		private System.Windows.Forms.ListBox lstCommands;
		private System.Windows.Forms.Panel pnlCategoriesAndTools;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor coCategories;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListBox lstTools;
		private IToolBaseDesignerInfo selectedCustomizeTool;
		private System.Drawing.Point selectedCustomizeToolPoint = Point.Empty;
		private System.Windows.Forms.Splitter spTools;
		/// <summary>
		/// Starts null; nothing in the constructor sets it.
		/// </summary>
		private System.Windows.Forms.ListBox listBoxThatStartedToolDrag;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel pnlBasicProps;
		private System.Windows.Forms.Panel pnlBasicPropsInner;
		private System.Windows.Forms.TextBox txtCaption;
		private Infragistics.Shared.UltraPropPagePropertyGrid pgUniqueToolProps;
        /// <summary>
        /// Typed as System.Enum rather than a specific enum so that ids from different enum types
        /// can share one array, as the tool array below does with AppearancePropIds.Image next to
        /// PropertyIds values.
        /// </summary>
        private System.Enum[] relevantToolbarSubObjectPropChangedIds = new System.Enum[]{PropertyIds.Text
                                                                                        ,PropertyIds.Visible
																						,PropertyIds.IsMainMenuBar };
		private Infragistics.Win.Misc.UltraLabel lblUniqueToolProps;


        /// <summary>
        /// Holds seven ids: six from PropertyIds plus one appearance id, which is only possible
        /// because the element type is System.Enum.
        /// </summary>
        private System.Enum[] relevantToolSubObjectPropChangedIds = new System.Enum[]{PropertyIds.Category
                                                                                        ,PropertyIds.Text
                                                                                        ,PropertyIds.CustomizerCaption
																						,PropertyIds.Caption
																						,PropertyIds.Key
																						,PropertyIds.DropDownArrowStyle
																						,AppearancePropIds.Image};
		private Infragistics.Win.Misc.UltraLabel label10;
		private Infragistics.Win.Misc.UltraLabel label13;
		private System.Windows.Forms.TextBox txtKey;

		private Infragistics.Win.Misc.UltraLabel label14;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor coShortcut;

		private Infragistics.Win.Misc.UltraLabel lblCaption;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor coCategory;
		private Infragistics.Win.Misc.UltraLabel label11;
		private System.Windows.Forms.Form currentOpenSubForm;
		bool ignoreCategoryComboIndexChanged;
		private System.Windows.Forms.ContextMenuStrip contextMenuCommands;
		private System.Windows.Forms.ToolStripMenuItem mnuSortCommands;
		private System.Windows.Forms.ToolStripMenuItem mnuSortTools;
		private System.Windows.Forms.ContextMenuStrip contextMenuTools;
		private Infragistics.Win.Misc.UltraLabel lblEnabledVisible;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chEnabled;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chVisible;
		private Infragistics.Win.Misc.UltraLabel lblFloatingToolbarFadeDelay;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor spinFloatingToolbarFadeDelay;
		private Infragistics.Win.Misc.UltraLabel lblMilliseconds;
		private Infragistics.Win.UltraWinToolbars.ImageSelectionControl imageSelectionControl2;
		private Infragistics.Win.UltraWinToolbars.ImageSelectionControl imageSelectionControl1;
		private Infragistics.Win.Misc.UltraLabel lblSelectedToolType;
		bool ignoreSpinFadeDelayTextChanged = false;
		private System.Windows.Forms.ToolStripMenuItem mnuCopyTool;
		private System.Windows.Forms.ToolStripMenuItem menuItem4;
		private System.Windows.Forms.ToolStripMenuItem mnuDeleteTool;
		private System.Windows.Forms.ContextMenuStrip contextMenuToolbars;
		private System.Windows.Forms.ToolStripMenuItem mnuNewTool;
		private System.Windows.Forms.ToolStripMenuItem mnuNewToolbar;
		private System.Windows.Forms.ToolStripMenuItem mnuRenameToolbar;
		private System.Windows.Forms.ToolStripMenuItem mnuDeleteToolbar;
		private System.Windows.Forms.ToolStripMenuItem mnuResetToolbar;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel pnlToolbars2;
		private Infragistics.Win.Misc.UltraButton cmdNewToolbar;
		private Infragistics.Win.Misc.UltraButton cmdResetToolbar;
		private Infragistics.Win.Misc.UltraButton cmdRenameToolbar;
		private Infragistics.Win.Misc.UltraButton cmdDeleteToolbar;
		private Infragistics.Win.Misc.UltraButton cmdLoadSave;
		private System.Windows.Forms.Panel pnlToolbars;
		private Infragistics.Shared.UltraPropPagePropertyGrid pgToolbars;
		private System.Windows.Forms.Splitter spToolbars;
		private System.Windows.Forms.CheckedListBox lstToolbars;
		private Infragistics.Win.Misc.UltraLabel label1;
		private System.Windows.Forms.ContextMenuStrip contextMenuImport;
		private System.Windows.Forms.ToolStripMenuItem mnuImportMenus;
		private System.Windows.Forms.ToolStripMenuItem mnuImportToolbars;
		private Infragistics.Win.Misc.UltraButton cmdImport;
		internal Infragistics.Win.Misc.UltraLabel lblForSizingMinWidthWhenUsingLargeFonts;
		internal Infragistics.Win.Misc.UltraLabel lblForSizingMinHeightWhenUsingLargeFonts;
		private System.Windows.Forms.Panel pnlSmallImages;
		private System.Windows.Forms.Panel pnlLargeImages;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor opSmallImages;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor opLargeImages;
		private Infragistics.Win.Misc.UltraLabel lblImage;
		private Infragistics.Win.Misc.UltraLabel lblInheritedToolWarning;
		private Infragistics.Win.Misc.UltraLabel lblInheritedToolbarWarning;

		private ActiveEditType activeEditType;
		private Infragistics.Win.Misc.UltraButton cmdRearrangeCommands;
		private Infragistics.Win.Misc.UltraLabel lblSelectedCommand;

		private bool loadingToolbarList;
		private Design.PopupMenuDesignerControl popupMenuDesigner;

		/// <summary>
		/// A verbatim string, so the backslashes are path separators and not escape sequences;
		/// internal, so other types in the assembly can use the same key path.
		/// </summary>
		internal const string REG_KEY = @"Software\Infragistics\UltraWinToolbars\CustomizeDialog";

		private SelectionMode lastSelectModeCategories;
		private SelectionMode lastSelectModeCommands;
		private SelectionMode lastSelectModeTools;
		private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private UltraTabPageControl ultraTabPageControl1;
		private UltraTabPageControl ultraTabPageControl2;
		private UltraTabPageControl ultraTabPageControl3;
		private UltraTabPageControl ultraTabPageControl4;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl tabMain;
		private Infragistics.Win.AppStyling.Runtime.InboxControlStyler inboxControlStyler1;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl tabProps;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
		private Infragistics.Shared.UltraPropPagePropertyGrid pgTools;
		private Infragistics.Win.Misc.UltraGroupBox grpPersonalized;
		private Infragistics.Win.Misc.UltraGroupBox grpOther;
		private SelectionMode lastSelectModeToolbars;
		private UltraGroupBox backgroundPanel;
		private FlowLayoutPanel flowLayoutPanel1;
		private Infragistics.Win.Touch.UltraTouchProvider ultraTouchProvider1;
		private bool isInCategorySelectionChanged;
		private IUltraToolbarDesignerInfo selectedToolbar;
		private IToolBaseDesignerInfo selectedTool;

		private bool useAppStyling = false;

		private CustomizeDialog.CustomizerDialogCustomizer toolCustomizer;

		/// <summary>
		/// The true initializer only holds until the constructor overwrites it with the designMode
		/// argument.
		/// </summary>
		private bool designMode = true;

		private string styleLibraryName = string.Empty;
		private string styleSetName = string.Empty;

		/// <summary>
		/// Internal, so only code in this assembly can create the dialog. InitializeComponent must
		/// run first, because every statement after it works on controls it creates.
		/// </summary>
		internal CustomizeDialog( IUltraToolbarsManagerDesignerInfo toolbarsManager, bool designMode ) : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			InitializeDialogStrings();

			// Set the max fade delay. we do this in the code vs. designer since
			// the int.maxvalue does not serialize properly
			this.spinFloatingToolbarFadeDelay.MaxValue = int.MaxValue;

			// Must be stored before the property grids are initialized below, because they read
			// ComponentForPropertyGrid through this field rather than through the parameter.
			this.toolbarsManager = toolbarsManager;

			// Save designMode flag
			// 
			this.designMode = designMode;

			// Make sure the display style of the fade delay editor matches the style of the toolbars
			//
			switch (toolbarsManager.StyleResolved)
			{
				// There is no default case: a resolved style not listed here leaves DisplayStyle
				// at whatever InitializeComponent set. For example, Office2007 maps to
				// EmbeddableElementDisplayStyle.Office2007, while an unlisted style changes
				// nothing.
				case Infragistics.Win.UltraWinToolbars.ToolbarStyle.Standard:
					this.spinFloatingToolbarFadeDelay.DisplayStyle = EmbeddableElementDisplayStyle.Standard;
					break;
				case Infragistics.Win.UltraWinToolbars.ToolbarStyle.OfficeXP:
					this.spinFloatingToolbarFadeDelay.DisplayStyle = EmbeddableElementDisplayStyle.OfficeXP;
					break;
				case Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2000:
					this.spinFloatingToolbarFadeDelay.DisplayStyle = EmbeddableElementDisplayStyle.Office2000;
					break;
				case Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003:
					this.spinFloatingToolbarFadeDelay.DisplayStyle = EmbeddableElementDisplayStyle.Office2003;
					break;
				case Infragistics.Win.UltraWinToolbars.ToolbarStyle.VisualStudio2005:
					this.spinFloatingToolbarFadeDelay.DisplayStyle = EmbeddableElementDisplayStyle.VisualStudio2005;
					break;
				case Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007:
					this.spinFloatingToolbarFadeDelay.DisplayStyle = EmbeddableElementDisplayStyle.Office2007;
					break;
			}
				

			// set up the property grids
			this.pgTools.Initialize(this.toolbarsManager.ComponentForPropertyGrid);
			// All three grids get the same component object from the manager, so they share one
			// context for editing tool and toolbar properties.
			this.pgUniqueToolProps.Initialize(this.toolbarsManager.ComponentForPropertyGrid);
			this.pgToolbars.Initialize(this.toolbarsManager.ComponentForPropertyGrid);

			// MaximizeBox and MinimizeBox are set to false again further down, so only ControlBox
			// keeps the value assigned here.
			this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.ControlBox = true;
				
			// Design mode gets a sizable border so the dialog can be resized; outside design mode
			// a fixed dialog border stops the user from resizing it.
			if (this.designMode)
			{
				// Set a different border style in design mode
				// this will provide sizing capability
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			}
			else
			{
				// set the border style so the dialog won't be resized by the user
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			}
				
			// These replace the true values set above, so the dialog ends up with a control box
			// but no maximize or minimize box, whatever the border style.
			this.MaximizeBox = false;
			this.MinimizeBox = false;

			// If we are not full trust, give the dialog a minimum size.
			//
			if (!this.IsFullTrust)
			{
				// The 384 by 374 pixel minimum is applied only when IsFullTrust is false; under
				// full trust MinimumSize is left as InitializeComponent set it.
				this.MinimumSize = new Size(384, 374);
			}

			
			// Called after InitializeComponent, so the list boxes whose modes it stores already
			// exist.
			this.StoreListboxSelectionModes();

			// Keeps the dialog out of the taskbar.
			this.ShowInTaskbar = false;


			// The chained assignment creates one draw filter instance and gives that same object
			// to both group boxes.
			this.grpOther.DrawFilter = this.grpPersonalized.DrawFilter = new Infragistics.Win.Misc.GroupBox.InternalDialogGroupboxHeaderUIElementDrawfilter();

		
			// nButtonMargin is the gap in pixels from the client area's right edge to Close, and
			// also the gap between Close and Keyboard. nButtonHSpacing is extra width added to
			// each button.
			int nButtonMargin=8;	//	Default to 8 to match designer default
			int nButtonHSpacing=4;	//	Default to 4 to match designer default

			System.Drawing.Size szCalcButtonSize;

			// A proposed width of int.MaxValue puts no limit on width, so the returned width is
			// what the caption needs on one line.
			szCalcButtonSize = this.cmdClose.GetPreferredSize( new System.Drawing.Size( int.MaxValue, 0 ) );

			int nButtonWidth;

			// The designer width of 75 acts as a floor. A caption needing 60 pixels gives max(60,
			// 75) = 75, and adding the spacing makes 79. A caption needing 90 gives 90 + 4 = 94.
			nButtonWidth=Math.Max(szCalcButtonSize.Width,/*Designer Default Width*/75);

			//	Add Padding for *4 (2 on each side to Match XP)
			nButtonWidth+=nButtonHSpacing;

			// Only the X position and width change; Y and Height stay as laid out. With a width of
			// 79 and a client right edge of 400, Close starts at 400 - (79 + 8) = 313 and ends 8
			// pixels short of the edge.
			this.cmdClose.SetBounds(this.ClientRectangle.Right-(nButtonWidth+nButtonMargin),this.cmdClose.Bounds.Y,nButtonWidth,this.cmdClose.Bounds.Height);

			szCalcButtonSize=this.cmdKeyboard.GetPreferredSize( new System.Drawing.Size( int.MaxValue, 0 ) );
			// Keyboard uses a larger floor of 102. A caption needing 90 pixels gives 102 + 4 =
			// 106, and one needing 130 gives 134.
			nButtonWidth=Math.Max(szCalcButtonSize.Width,/*Designer Default Width*/102);

			//	Add Padding for *4 (2 on each side to Match XP)
			nButtonWidth+=nButtonHSpacing;

			// This position depends on cmdClose.Left, so Close must be sized and placed first.
			// Continuing the example, with Close at 313 and a width of 106, Keyboard starts at 313
			// - (8 + 106) = 199, leaving an 8-pixel gap before Close.
			this.cmdKeyboard.SetBounds(this.cmdClose.Left-(nButtonMargin+nButtonWidth),this.cmdKeyboard.Bounds.Y,nButtonWidth,this.cmdKeyboard.Bounds.Height);
		}
	}
}
