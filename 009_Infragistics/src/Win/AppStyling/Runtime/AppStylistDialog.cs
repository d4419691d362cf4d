/*
 * Main window of a style-library editor: an MDI container that hosts preview canvas forms as tabs,
 * dock panes for the style explorer, property editor and library properties, and a main menu whose
 * clicks are routed by tool key. Startup runs in order: the constructor (license check, options
 * load, optional splash on a second thread, designer setup, layout file read), OnLoad (canvases
 * created hidden, support controls placed, app styling switched off for its own chrome, strings
 * localized), then the first OnActivated (start page shown, command line processed). Creating,
 * opening or generating a library sets HasApplicationStyleLibrary and loads the saved tabbed MDI
 * layout once, which shows the canvases and enables the canvas menu tools. On closing, the
 * toolbar, dock and tabbed MDI layouts are written as base64 blobs inside an XML options file. On
 * the next start that file is applied only when its version and tool count match the current menu.
 */
#region Using Directives

using System;
using System.IO;
using System.Xml;
using System.Threading;

using System.ComponentModel;
using System.Drawing;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;
using System.Windows.Forms;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinProgressBar;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinSchedule;

using Infragistics.Win.AppStyling;
using Infragistics.Diagnostics;
using System.Collections;

using Infragistics.Shared;
using Infragistics.Win.AppStyling.Runtime.Canvases;

using Microsoft.VisualBasic;


using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinSpellChecker;
using Infragistics.Win.Misc;
using Infragistics.Win.AppStyling.Runtime;


#endregion Using Directives

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// Main window of the AppStylist application.
	/// </summary>
	[Infragistics.Shared.UltraLicense("AppStylist")]
    [LicenseProvider(typeof(UltraDesignTimeLicenseProvider))]
	public class AppStylistDialog : System.Windows.Forms.Form
	{
		# region Private Members

		private UltraToolbarsManager ultraToolbarsManager1;
		private UltraToolbarsDockArea _AppStylistDialog_Toolbars_Dock_Area_Left;
		private UltraToolbarsDockArea _AppStylistDialog_Toolbars_Dock_Area_Right;
		private UltraToolbarsDockArea _AppStylistDialog_Toolbars_Dock_Area_Top;
		private UltraToolbarsDockArea _AppStylistDialog_Toolbars_Dock_Area_Bottom;
		private UltraDockManager ultraDockManager1;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _AppStylistDialogUnpinnedTabAreaLeft;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _AppStylistDialogUnpinnedTabAreaRight;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _AppStylistDialogUnpinnedTabAreaTop;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _AppStylistDialogUnpinnedTabAreaBottom;
		private Infragistics.Win.UltraWinDock.AutoHideControl _AppStylistDialogAutoHideControl;
		private System.Windows.Forms.Panel pnlRoleExplorer;
		private System.Windows.Forms.Panel pnlProperties;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow4;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea3;
		private AppStylistSupport appStylistSupport;
		private Infragistics.Win.UltraWinTabbedMdi.UltraTabbedMdiManager ultraTabbedMdiManager1;
		private System.Windows.Forms.Panel panel1;
		private Infragistics.Win.Misc.UltraButton btnRefresh;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAutoRefresh;
		private Infragistics.Win.Misc.UltraDropDownButton btnOptions;
		private Infragistics.Win.Misc.UltraPopupControlContainer ultraPopupControlContainer1;
		private System.ComponentModel.IContainer components;
		private Infragistics.Diagnostics.DiagnosticsSupport diagnosticsSupport1;
		/// <summary>
		/// Static and created unsignaled in the constructor, which blocks on it right after
		/// starting the splash thread. It is exposed through the internal SplashLoadedEvent
		/// property so other code can set it.
		/// </summary>
		private static ManualResetEvent splashLoadedEvent;
		private Infragistics.Win.Misc.UltraLabel lblPreviewCanvas;
		/// <summary>
		/// Set when license validation fails or when the exception manager handles a constructor
		/// exception; Main checks it after construction and returns without starting the message
		/// loop.
		/// </summary>
		private static bool constructorExceptionGeneratedAndHandled = false;
		/// <summary>
		/// Result of license validation, handed to the exception manager and to the About dialog.
		/// </summary>
		private Infragistics.Shared.UltraLicense license = null;
		private System.Windows.Forms.Panel pnlStyleLibraryProperties;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea2;
		private global::Infragistics.Win.AppStyling.Runtime.InboxControlStyler inboxControlStyler1;
		private Infragistics.Win.UltraWinEditors.UltraPictureBox pbWatermark;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow3;
		private bool themesSupported;
		/// <summary>
		/// Stored by the constructor and read once, on first activation, by ProcessCommandLineArgs.
		/// </summary>
		private string[] commandLineArgs = null;

		private Form aboutDialogForm = null;
		/// <summary>
		/// Each canvas field stays null until its property getter first runs; the getter creates
		/// the form, wires VisibleChanged to keep the View menu in step, and makes it an MDI child
		/// of this window.
		/// </summary>
		private Form winGridCanvasForm = null;
		private Form toolbarsCanvasForm = null;
		private Form scheduleCanvasForm = null;
		private Form editorsCanvasForm = null;
		private Form navigationCanvasForm = null;
		private Form dockManagerCanvasForm = null;
		private Form inboxControlsCanvasForm = null;
		private Form tabsCanvasForm = null;
		private Form miscCanvasForm = null;
		private Form panelsCanvasForm = null;
		private Form ribbonCanvasForm = null;
		private Form splittersCanvasForm = null;
		/// <summary>
		/// Typed as HomeCanvas rather than Form because this class calls UpdateRecentFilesList on
		/// it and passes itself and the options to its constructor.
		/// </summary>
		private Infragistics.Win.AppStyling.Runtime.Canvases.HomeCanvas homeCanvasForm = null;
		private Form messagesCanvasForm = null;
		private Form radialMenuCanvasForm = null;
		private Form liveTileViewCanvasForm = null;
		private Form pivotGridCanvasForm = null;
		private Form carouselCanvasForm = null;

		/// <summary>
		/// Loaded in the constructor, shared with every canvas through CanvasBase.CanvasOptions and
		/// with the home canvas, edited by the options dialog and saved in the Closed handler.
		/// </summary>
		private AppStylistOptions options = new AppStylistOptions();
		/// <summary>
		/// Guards OnInitializationComplete so InitializationComplete fires at most once, although
		/// both the first activation and the Closed handler call it.
		/// </summary>
		private bool initializationCompleted = false;
		/// <summary>
		/// Makes the startup work in OnActivated run only on the first activation.
		/// </summary>
		private bool hasBeenActivated = false;
		/// <summary>
		/// True while startup shows the home canvas; it suppresses OnMdiChildActivate handling and
		/// on-demand user control loading in TabSelecting.
		/// </summary>
		private bool activatingMdiChildren = false;
        /// <summary>
        /// Filled once by BuildTypeTable; the null check there makes later calls no-ops.
        /// </summary>
        private ArrayList typeArrayList;		
        /// <summary>
        /// True once the MDI children have been shown; it makes ShowCanvases run once, decides
        /// whether Closing captures a fresh MDI layout, and decides whether a style change flags
        /// the print preview for reset.
        /// </summary>
        private bool haveLoadedCanvases = false;
		/// <summary>
		/// Created on first use and reused, so RememberChoice from the last ShowDialog can still be
		/// read after the dialog closes.
		/// </summary>
		private UseThemesDialog useThemesDialog;

		#endregion Private Members

		#region Constants

		/// <summary>
		/// File name joined both to the product options folder and to the per-user application data
		/// folder used as a fallback.
		/// </summary>
		private const string OPTIONS_FILENAME = "AppStylist.dat";
		/// <summary>
		/// Written as the Version attribute; on load a file whose attribute differs is ignored, so
		/// changing this value discards every saved layout.
		/// </summary>
		private const string OPTIONS_VERSION = "20";
		/// <summary>
		/// Registry subkey under ClassesRoot whose default value names the product folder;
		/// GetOptionsDirectory reads it.
		/// </summary>
		private readonly string DATAPATH_REGKEY = 
            string.Format("Infragistics\\NetAdvantage\\Net\\Full\\CLR4x\\Version{0}\\ProductFolderName", "18.2");

		#endregion Constants

		#region Internal Events

		/// <summary>
		/// Static so a listener can subscribe before, and without a reference to, the dialog
		/// instance; raised with status text and optional progress as startup proceeds.
		/// </summary>
		internal static event InitializationStatusChangedEventHandler InitializationStatusChanged = null;
		internal static event EventHandler InitializationComplete = null;

		#endregion Internal Events

		#region Constructor

		/// <summary>
		/// License validation runs before anything else. On failure an error dialog is shown, the
		/// static flag is set and the constructor returns with the form left without its
		/// components, which Main detects through the flag and so never runs.
		/// </summary>
		public AppStylistDialog(string[] commandLineArgs)
		{
			try
			{
				// LicenseManager.Validate throws when no valid license is found, which sends
				// control to the catch below.
				this.license = LicenseManager.Validate(typeof(AppStylistDialog), this) as UltraLicense;
			}
			catch (Exception ex)
			{
				Interaction.Beep();
				LicenseError licenseError = new LicenseError( ex );
				licenseError.ShowDialog( );
				
				AppStylistDialog.constructorExceptionGeneratedAndHandled = true;
				return;
			}

			// Initialized before the second try block so that the catch at its end can hand
			// exceptions to ExceptionManager.HandleException.
			Infragistics.Diagnostics.ExceptionManager.Initialize("AppStylist for Windows Forms", this.license);

			try
			{
				themesSupported = Infragistics.Win.XPThemes.ThemesSupported;

				// A new unsignaled event for each construction; the wait further down depends on
				// it starting reset.
				splashLoadedEvent = new ManualResetEvent(false);

				// Double buffer so the controls don't flicker as much when the AutoRefresh happens
				SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

				// Must come before the splash check, because ShowSplashScreen is one of the loaded
				// settings.
				this.options.Load();
				
				if (this.options.ShowSplashScreen)
				{
					// The splash form gets its own thread and message loop so it keeps painting
					// while this thread builds the heavy designer components.
					ThreadStart 	starter = new ThreadStart(ShowSplashScreen);
					Thread 			thread = new Thread(starter);

                    thread.Name = "Splash Screen";
					thread.Start();
					// Blocks until the event is set, so the splash window is up before
					// InitializeComponent starts.
					splashLoadedEvent.WaitOne();
				}


				InitializeComponent();

				this.commandLineArgs = commandLineArgs;

				// The check box starts checked from the designer, so auto-refresh begins enabled
				// unless that default changes.
				this.appStylistSupport.AutoRefreshEnabled = this.chkAutoRefresh.Checked;

				// GetOptionsDirectory returns null if reading the registry throws; fullOptionsPath
				// then stays null, LoadAppOptions only tries the fallback file, and
				// SaveAppOptions() writes nothing.
				this.fullOptionsDirectory = this.GetOptionsDirectory();

				if (this.fullOptionsDirectory != null)
					this.fullOptionsPath = String.Format("{0}\\{1}", this.fullOptionsDirectory, OPTIONS_FILENAME);

				// Must follow InitializeComponent, because LoadAppOptions first snapshots the
				// designer dock and toolbar layouts and only then overlays the saved ones.
				this.LoadAppOptions();

				this.BuildTypeTable();

				// Canvas menu items stay disabled until a library exists; LoadMdiManagerLayout
				// turns them back on.
				ToggleCanvasTools(false);

				// A static slot, so every canvas reads the same options object this dialog edits.
				CanvasBase.CanvasOptions = this.options;

				// OptionsDialog.ResetLayout is a static event, so this subscription lasts as long
				// as the event's subscriber list does.
				OptionsDialog.ResetLayout += new EventHandler(OptionsDialog_ResetLayout);

                // These three handlers show or hide the messages canvas desktop alert as this
                // window is resized, activated or deactivated.
                this.Resize += new EventHandler(this.AppStylistDialog_Resize);
                this.Activated += new EventHandler(this.AppStylistDialog_Activated);
                this.Deactivate += new EventHandler(this.AppStylistDialog_Deactivate);
			}
			catch (Exception ex)
			{
                // HandleException's result becomes the flag Main checks: true ends the program
                // quietly, false rethrows the exception out of the constructor.
                AppStylistDialog.constructorExceptionGeneratedAndHandled = ExceptionManager.HandleException(ex);

                if (!AppStylistDialog.constructorExceptionGeneratedAndHandled)
                    throw ex;
			}
        }

		#endregion Constructor

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Unhooks the static QueryDisplayRoleUI event added in OnLoad; a static event would
			// otherwise keep a reference to this form after disposal.
			if( disposing )
			{
				RoleSelectionUI.QueryDisplayRoleUI -= new QueryDisplayRoleUIEventHandler(this.RoleSelectionUI_QueryDisplayRoleUI);

				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		#endregion Dispose

		#region Overrides

		/// <summary>
		/// Fires InitializationComplete at most once, whichever of first activation or Closed gets
		/// here first.
		/// </summary>
		protected virtual void OnInitializationComplete()
		{
			if (!this.initializationCompleted)
			{
				this.initializationCompleted = true;

				if (InitializationComplete != null)
					InitializationComplete(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Raised only when there is a subscriber; with none the status text is simply dropped.
		/// </summary>
		protected virtual void OnInitializationStatusChanged(string status)
		{
			if (InitializationStatusChanged != null)
				InitializationStatusChanged(this, new InitializationStatusChangedEventArgs(status));
		}

		/// <summary>
		/// Same as the one-argument overload, with a progress-bar flag and a percentage added to
		/// the event arguments.
		/// </summary>
		protected virtual void OnInitializationStatusChanged(string status, bool showProgressBar, int percentComplete)
		{
			if (InitializationStatusChanged != null)
				InitializationStatusChanged(this, new InitializationStatusChangedEventArgs(status, showProgressBar, percentComplete));
		}

		/// <summary>
		/// The order matters: canvases are created hidden before the support controls are placed;
		/// app styling is switched off after those controls are added so the recursion reaches
		/// them; ApplyOptions fills the recent-files list that the home canvas shows; the property
		/// pane is sized after the editor sits in it; strings are localized last. An exception
		/// aborts the remaining steps and is swallowed, so the form still opens.
		/// </summary>
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);

			try
			{
				this.RefreshDialogTitle();
				// Touching each canvas property creates that canvas, so every canvas form exists
				// as a hidden MDI child after this call.
				this.LoadCanvases();
				this.InitializeSupportControls();
				// Recurses through every control now on the form, including the explorer, editors
				// and panels just added, and skips canvas subtrees.
				this.DisableAppStyling();

				// We need to hook the QueryDisplayRoleUI event to further prevent the appstylist from being styled
				RoleSelectionUI.QueryDisplayRoleUI += new QueryDisplayRoleUIEventHandler(this.RoleSelectionUI_QueryDisplayRoleUI);
				
				this.ApplyOptions();
				this.SetPropertyPaneHeight();
				this.LocalizeStrings();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Startup work done on the first activation only: enable menu items, maximize, show the
		/// start page, open any library named on the command line and signal completion.
		/// </summary>
		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);

			if (this.hasBeenActivated)
				return;

			this.hasBeenActivated = true;

			// Saves the old flag value so the finally block restores it even if a step throws.
			bool wasActivatingMdiChildren = this.activatingMdiChildren;
			this.activatingMdiChildren = true;

			try
			{
				// HasApplicationStyleLibrary is still false here, so the library-dependent File
				// menu items start disabled.
				this.EnableControls();
				
				this.WindowState = FormWindowState.Maximized;

				// Paints the maximized frame synchronously before the heavier canvas work below.
				this.Refresh();

				Form[] mdiChildren = this.MdiChildren;

				// LoadCanvases already made every canvas an MDI child, so this array is normally
				// non-empty.
				if (mdiChildren != null && mdiChildren.Length > 0)
				{
					OnInitializationStatusChanged(SR.GetString("Application_DisplayStartPage_Status"));

					// The tabbed MDI manager's BeginUpdate and EndUpdate bracket the show so tab
					// changes are applied once.
					this.ultraTabbedMdiManager1.BeginUpdate();

					// The parent of an MDI child is the MDI client area; suspending its layout
					// avoids relayout while the start page appears.
					mdiChildren[0].Parent.SuspendLayout();
				
					// Show the Home Canvas
					this.HomeCanvasForm.Show();

					this.HomeCanvasForm.Parent.ResumeLayout();

					this.ultraTabbedMdiManager1.EndUpdate();

					this.HomeCanvasForm.Activate();

					// Called directly because OnMdiChildActivate ignores activations while
					// activatingMdiChildren is true.
					this.VerifyActiveMdiChildState();
				}

				// Runs after the start page is up, so a library opened from the command line can
				// load the MDI layout on top of it.
				this.ProcessCommandLineArgs( );

				this.Activate();
			}
			finally
			{
				this.activatingMdiChildren = wasActivatingMdiChildren;	

				// In finally so completion is signalled even if a startup step throws.
				this.OnInitializationComplete();
			}
		}

		/// <summary>
		/// Keeps per-canvas companion windows and the Canvas Options button in step with the active
		/// tab, except during startup and while a saved MDI layout is being loaded, when many
		/// children activate in turn.
		/// </summary>
		protected override void OnMdiChildActivate(EventArgs e)
		{
			base.OnMdiChildActivate(e);

			if (this.activatingMdiChildren || this.isLoadingMdiLayout)
				return;

			this.VerifyActiveMdiChildState();
		}

		#endregion Overrides

		#region Event Handlers

		private void Form1_Load(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Routes every menu click by its tool key. State tools whose key starts with "Canvas : "
		/// show or hide the matching canvas according to their already toggled Checked state; every
		/// other key is matched in the switch and unknown keys do nothing.
		/// </summary>
		private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			// Process canvas menu and tools
			if (e.Tool.Key.StartsWith("Canvas : "))
			{
				// All tools with the "Canvas : " prefix are created as StateButtonTool in
				// InitializeComponent, which this cast relies on.
				StateButtonTool tool = e.Tool as StateButtonTool;
				Form form = this.GetCanvasForm(tool);

				// GetCanvasForm returns null for a suffix it does not know, and such clicks are
				// ignored.
				if (form == null)
					return;
				
				// Showing or hiding the form raises VisibleChanged, whose handler re-syncs the
				// tool with ToolClick events disabled, so this handler is not re-entered.
				if (tool.Checked)
					form.Show();
				else
					form.Hide();

				return;
			}

			// Cases match the tool keys set up in InitializeComponent; renaming a key there
			// without changing it here silently disables that command.
			switch (e.Tool.Key)
			{
				case "New Style Library Wizard":
					this.ShowNewStyleLibraryWizard();
					break;
				case "New Blank Style Library":
					this.NewStyleLibrary();
					break;
				case "Open":
					this.OpenStyleLibrary();
					break;
				case "Save":
					this.SaveStyleLibrary();
					break;
				case "Save As":
					this.SaveStyleLibraryAs();
					break;
				case "Exit":
					this.Close();
					break;
				case "MRUList":
					// Each list item's key is the full path stored by PopulateRecentFilesList,
					// while its text is the shortened form, so the full path is opened without
					// showing a file dialog.
					ListTool listTool = e.Tool as ListTool;
					string filePath = listTool.SelectedItem.Key;
					this.OpenStyleLibrary(filePath, false);
					break;
				case "Options":
                    this.ShowOptionsDialog();
					break;
				case "About":
					// The About form is created on first use and reused; it is shown modally with
					// this window as owner.
					this.AboutDialogForm.ShowDialog(this);
					break;
				case "Import Resources":
					this.appStylistSupport.ImportResources();
					break;
				case "Export Resources":
					this.appStylistSupport.ExportResources();
					break;
				case "Style Library Properties":
					this.appStylistSupport.ShowLibraryMetaDataDialog();
					break;
				case "Export Images":
					this.appStylistSupport.ExportImages();
					break;
				case "Generate Themed Style Library":
					this.GenerateStyleLibrary();
					break;
				case "Manage ISL Generator Color Categories":
					this.ManageISLGeneratorColorCategories();
					break;
				case "Style Library Properties Pane":
					StateButtonTool checkBox = e.Tool as StateButtonTool;

					// The pane's Closed state mirrors the menu check: unchecked closes the pane,
					// checked reopens it.
					this.ultraDockManager1.ControlPanes[this.pnlStyleLibraryProperties].Closed = !checkBox.Checked;
					break;
			}
		}

		/// <summary>
		/// Dirty state changes add or remove the trailing "*" in the title.
		/// </summary>
		private void appStylistSupport_DirtyChanged(object sender, EventArgs e)
		{
			this.RefreshDialogTitle();
		}

		/// <summary>
		/// Cancel from the save prompt keeps the window open and also skips saving the layouts.
		/// Otherwise the tool count is recorded for the ToolCount attribute, a fresh MDI layout is
		/// captured only when canvases were loaded this session, and the options file is written.
		/// </summary>
		private void AppStylistDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			PromptToSaveResult result = this.appStylistSupport.PromptToSave();

			if (result == PromptToSaveResult.Cancel)
			{
				e.Cancel = true;
				return;
			}

			// Remember the number of toolbar manager tools
			//
			this.toolbarManagerToolCount = this.ultraToolbarsManager1.Tools.Count;

			// Save MDI Manager Layout if we have already loaded
			// the layout before
			if (this.haveLoadedCanvases)
				this.SaveMdiManagerLayout();
				
			// Save the options
			this.SaveAppOptions();
		}

		/// <summary>
		/// Rebuilds the Properties pane caption from the selected style set and object, putting
		/// localized placeholders in place of null or empty names.
		/// </summary>
		private void appStylistSupport_SelectedObjectNameChanged(object sender, EventArgs e)
		{
			// The dock manager lookup by control can return null, in which case there is no
			// caption to update.
			DockableControlPane pane = this.ultraDockManager1.ControlPanes[this.pnlProperties];

			if (pane == null)
				return;

			string styleSetName = appStylistSupport.SelectedStyleSetName;
			string objName = appStylistSupport.SelectedObjectName;

			if (styleSetName == null || (styleSetName.Length == 0))
				styleSetName = SR.GetString("No_Selected_StyleSet");

			if (objName == null || (objName.Length == 0))
				objName = SR.GetString("No_Selected_Object");

			// For example a style set "Default" and an object "Button" fill the two placeholders
			// of the Properties_Pane_Title resource format.
			pane.Text = SR.GetString("Properties_Pane_Title", styleSetName, objName);
		}

		private void appStylistSupport_FileNameChanged(object sender, EventArgs e)
		{
			this.RefreshDialogTitle();
		}

		private void RoleSelectionUI_QueryDisplayRoleUI(object sender, QueryDisplayRoleUIEventArgs e)
		{
		}

		/// <summary>
		/// Keeps the "Style Library Properties Pane" menu check in step when that pane is closed
		/// from its own caption button instead of the menu.
		/// </summary>
		private void ultraDockManager1_AfterPaneButtonClick(object sender, PaneButtonEventArgs e)
		{
			if (e.Button == PaneButton.Close)
			{
				// close for pinned panes actually drops down the pane, which we don't want to do for
				// our style library properties pane.
				//
				DockableControlPane pane = e.Pane as DockableControlPane;

				if (pane != null && pane.Control == this.pnlStyleLibraryProperties)
				{
					StateButtonTool checkBox = this.ultraToolbarsManager1.Tools["Style Library Properties Pane"] as StateButtonTool;
					checkBox.Checked = false;
				}
			}
		}

		/// <summary>
		/// Every canvas property wires this handler, so any show or hide (menu, tab close or layout
		/// load) updates the View menu check.
		/// </summary>
		private void canvasForm_VisibleChanged(object sender, System.EventArgs e)
		{
			Form form = sender as Form;

			SynchCanvasToolState(form);
		}

		private void AppStylistDialog_MdiChildActivate(object sender, EventArgs e)
		{
			
		}
		#endregion Event Handlers

		#region InitializeComponent

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Main Menu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Tools");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New Style Library Wizard");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Open");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save As");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Style Library Properties");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Manage ISL Generator Color Categories");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Import Resources");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Export Resources");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Export Images");
            Infragistics.Win.UltraWinToolbars.ListTool listTool1 = new Infragistics.Win.UltraWinToolbars.ListTool("MRUList");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exit");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool6 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Tools");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Options");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool7 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("About");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New Blank Style Library");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Open");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exit");
            Infragistics.Win.UltraWinToolbars.ListTool listTool2 = new Infragistics.Win.UltraWinToolbars.ListTool("MRUList");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Options");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("About");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save As");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool8 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Style Inheritance", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : Home", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : Carousel", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : DockManager", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : Editors", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : Grid", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool7 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : InboxControls", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool8 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : LiveTileView", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool9 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : Messages", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool10 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : Misc", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool11 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : Navigation", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool12 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : Panels", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool13 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : PivotGrid", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool14 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : RadialMenu", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool15 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : Ribbon", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool16 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : Schedule", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool17 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : Splitters", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool18 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : Tabs", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool19 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : Toolbars", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool20 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Style Library Properties Pane", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool21 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Style Inheritance", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool22 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : Grid", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool23 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : Toolbars", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool24 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : Schedule", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool25 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : Editors", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool26 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : Navigation", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool27 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : DockManager", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool28 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : InboxControls", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool29 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : Tabs", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool30 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : Home", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool31 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : Misc", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool32 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : Panels", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Import Resources");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Export Resources");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool33 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : Ribbon", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Style Library Properties");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Export Images");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool9 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("New");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New Blank Style Library");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Generate Themed Style Library");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Generate Themed Style Library");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Manage ISL Generator Color Categories");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New Style Library Wizard");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool34 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Style Library Properties Pane", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool35 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : Splitters", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool36 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : Messages", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool37 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : RadialMenu", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool38 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : LiveTileView", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool39 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : PivotGrid", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool40 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Canvas : Carousel", "");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppStylistDialog));
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedTop, new System.Guid("133e7ac8-c840-4769-b86e-de1968e8378c"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("59020666-c847-4628-80ff-c170e7b43be2"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("133e7ac8-c840-4769-b86e-de1968e8378c"), -1);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane2 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft, new System.Guid("5723e383-239e-4cf7-b65a-da842d8048d4"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane2 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("99e176dc-055c-4351-b5f2-7f45330a95f1"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("5723e383-239e-4cf7-b65a-da842d8048d4"), -1);
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane3 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight, new System.Guid("42dd4994-908e-4b01-afa8-807c5d6c9792"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane3 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("90c85af3-bf8c-4951-a4aa-ed5725c7581a"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("42dd4994-908e-4b01-afa8-807c5d6c9792"), -1);
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            this.pnlProperties = new System.Windows.Forms.Panel();
            this.pnlRoleExplorer = new System.Windows.Forms.Panel();
            this.pnlStyleLibraryProperties = new System.Windows.Forms.Panel();
            this._AppStylistDialog_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._AppStylistDialog_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._AppStylistDialog_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._AppStylistDialog_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraDockManager1 = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._AppStylistDialogUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._AppStylistDialogUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._AppStylistDialogUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._AppStylistDialogUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._AppStylistDialogAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.dockableWindow4 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow3 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea3 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.appStylistSupport = new Infragistics.Win.AppStyling.Runtime.AppStylistSupport(this.components);
            this.ultraTabbedMdiManager1 = new Infragistics.Win.UltraWinTabbedMdi.UltraTabbedMdiManager(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblPreviewCanvas = new Infragistics.Win.Misc.UltraLabel();
            this.btnRefresh = new Infragistics.Win.Misc.UltraButton();
            this.chkAutoRefresh = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.btnOptions = new Infragistics.Win.Misc.UltraDropDownButton();
            this.ultraPopupControlContainer1 = new Infragistics.Win.Misc.UltraPopupControlContainer(this.components);
            this.diagnosticsSupport1 = new Infragistics.Diagnostics.DiagnosticsSupport(this.components);
            this.inboxControlStyler1 = new global::Infragistics.Win.AppStyling.Runtime.InboxControlStyler(this.components);
            this.windowDockingArea2 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.pbWatermark = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).BeginInit();
            this._AppStylistDialogAutoHideControl.SuspendLayout();
            this.dockableWindow4.SuspendLayout();
            this.dockableWindow3.SuspendLayout();
            this.dockableWindow1.SuspendLayout();
            this.windowDockingArea1.SuspendLayout();
            this.windowDockingArea3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabbedMdiManager1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoRefresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlProperties
            // 
            this.pnlProperties.Location = new System.Drawing.Point(0, 21);
            this.pnlProperties.Name = "pnlProperties";
            this.pnlProperties.Size = new System.Drawing.Size(841, 257);
            this.inboxControlStyler1.SetStyleSettings(this.pnlProperties, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.pnlProperties.TabIndex = 3;
            // 
            // pnlRoleExplorer
            // 
            this.pnlRoleExplorer.Location = new System.Drawing.Point(0, 21);
            this.pnlRoleExplorer.Name = "pnlRoleExplorer";
            this.pnlRoleExplorer.Size = new System.Drawing.Size(272, 107);
            this.inboxControlStyler1.SetStyleSettings(this.pnlRoleExplorer, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.pnlRoleExplorer.TabIndex = 0;
            // 
            // pnlStyleLibraryProperties
            // 
            this.pnlStyleLibraryProperties.Location = new System.Drawing.Point(0, 21);
            this.pnlStyleLibraryProperties.Name = "pnlStyleLibraryProperties";
            this.pnlStyleLibraryProperties.Size = new System.Drawing.Size(299, 390);
            this.inboxControlStyler1.SetStyleSettings(this.pnlStyleLibraryProperties, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.pnlStyleLibraryProperties.TabIndex = 38;
            // 
            // _AppStylistDialog_Toolbars_Dock_Area_Left
            // 
            this._AppStylistDialog_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._AppStylistDialog_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(199)))), ((int)(((byte)(203)))));
            this._AppStylistDialog_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._AppStylistDialog_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(28)))), ((int)(((byte)(85)))));
            this._AppStylistDialog_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 20);
            this._AppStylistDialog_Toolbars_Dock_Area_Left.Name = "_AppStylistDialog_Toolbars_Dock_Area_Left";
            this._AppStylistDialog_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 411);
            this._AppStylistDialog_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // ultraToolbarsManager1
            // 
            appearance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(199)))), ((int)(((byte)(203)))));
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(199)))), ((int)(((byte)(203)))));
            appearance1.Cursor = System.Windows.Forms.Cursors.Arrow;
            appearance1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(28)))), ((int)(((byte)(85)))));
            this.ultraToolbarsManager1.Appearance = appearance1;
            this.ultraToolbarsManager1.DesignerFlags = 1;
            appearance2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(199)))), ((int)(((byte)(203)))));
            appearance2.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(199)))), ((int)(((byte)(203)))));
            this.ultraToolbarsManager1.DockAreaAppearance = appearance2;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            appearance3.BackColor = System.Drawing.Color.White;
            appearance3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(28)))), ((int)(((byte)(85)))));
            appearance3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(28)))), ((int)(((byte)(85)))));
            this.ultraToolbarsManager1.MenuSettings.Appearance = appearance3;
            appearance4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(28)))), ((int)(((byte)(85)))));
            appearance4.ForeColor = System.Drawing.Color.White;
            this.ultraToolbarsManager1.MenuSettings.HotTrackAppearance = appearance4;
            appearance5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            appearance5.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraToolbarsManager1.MenuSettings.IconAreaAppearance = appearance5;
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            this.ultraToolbarsManager1.ShowMenuShadows = Infragistics.Win.DefaultableBoolean.True;
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.OfficeXP;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.IsMainMenuBar = true;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1,
            popupMenuTool2,
            popupMenuTool3,
            popupMenuTool4});
            ultraToolbar1.Text = "Main Menu";
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            appearance6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(28)))), ((int)(((byte)(85)))));
            appearance6.ForeColor = System.Drawing.Color.White;
            this.ultraToolbarsManager1.ToolbarSettings.EditAppearance = appearance6;
            appearance7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(28)))), ((int)(((byte)(85)))));
            appearance7.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(28)))), ((int)(((byte)(85)))));
            appearance7.ForeColor = System.Drawing.Color.White;
            this.ultraToolbarsManager1.ToolbarSettings.HotTrackAppearance = appearance7;
            appearance8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(28)))), ((int)(((byte)(85)))));
            appearance8.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(28)))), ((int)(((byte)(85)))));
            appearance8.ForeColor = System.Drawing.Color.White;
            this.ultraToolbarsManager1.ToolbarSettings.PressedAppearance = appearance8;
            popupMenuTool5.SharedPropsInternal.Caption = "&File";
            buttonTool3.InstanceProps.IsFirstInGroup = true;
            buttonTool5.InstanceProps.IsFirstInGroup = true;
            buttonTool7.InstanceProps.IsFirstInGroup = true;
            buttonTool9.InstanceProps.IsFirstInGroup = true;
            buttonTool10.InstanceProps.IsFirstInGroup = true;
            popupMenuTool5.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4,
            buttonTool5,
            buttonTool6,
            buttonTool7,
            buttonTool8,
            buttonTool9,
            listTool1,
            buttonTool10});
            popupMenuTool6.SharedPropsInternal.Caption = "&Tools";
            popupMenuTool6.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool11});
            popupMenuTool7.SharedPropsInternal.Caption = "&Help";
            buttonTool12.InstanceProps.IsFirstInGroup = true;
            popupMenuTool7.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool12});
            buttonTool13.SharedPropsInternal.Caption = "&New Blank Style Library";
            buttonTool14.SharedPropsInternal.Caption = "&Open Style Library...";
            buttonTool14.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            buttonTool15.SharedPropsInternal.Caption = "E&xit";
            buttonTool15.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlQ;
            listTool2.DisplayCheckmark = false;
            listTool2.SharedPropsInternal.Caption = "MRUList";
            buttonTool16.SharedPropsInternal.Caption = "&Options...";
            buttonTool17.SharedPropsInternal.Caption = "&About AppStylist for Windows Forms...";
            buttonTool18.SharedPropsInternal.Caption = "&Save Style Library";
            buttonTool18.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            buttonTool19.SharedPropsInternal.Caption = "Save Style Library &As...";
            popupMenuTool8.SharedPropsInternal.Caption = "&View";
            stateButtonTool1.Checked = true;
            stateButtonTool1.InstanceProps.IsFirstInGroup = true;
            stateButtonTool1.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool2.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool3.InstanceProps.IsFirstInGroup = true;
            stateButtonTool3.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool4.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool5.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool6.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool7.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool8.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool9.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool10.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool11.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool12.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool13.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool14.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool15.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool16.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool17.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool18.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool19.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool20.InstanceProps.IsFirstInGroup = true;
            stateButtonTool20.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            popupMenuTool8.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool1,
            stateButtonTool2,
            stateButtonTool3,
            stateButtonTool4,
            stateButtonTool5,
            stateButtonTool6,
            stateButtonTool7,
            stateButtonTool8,
            stateButtonTool9,
            stateButtonTool10,
            stateButtonTool11,
            stateButtonTool12,
            stateButtonTool13,
            stateButtonTool14,
            stateButtonTool15,
            stateButtonTool16,
            stateButtonTool17,
            stateButtonTool18,
            stateButtonTool19,
            stateButtonTool20});
            stateButtonTool21.Checked = true;
            stateButtonTool21.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool21.SharedPropsInternal.Caption = "Style Inheritance";
            stateButtonTool21.SharedPropsInternal.Visible = false;
            stateButtonTool22.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool22.SharedPropsInternal.Caption = "Grid Canvas";
            stateButtonTool23.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool23.SharedPropsInternal.Caption = "Toolbars Canvas";
            stateButtonTool24.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool24.SharedPropsInternal.Caption = "Schedule Canvas";
            stateButtonTool25.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool25.SharedPropsInternal.Caption = "Editors Canvas";
            stateButtonTool26.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool26.SharedPropsInternal.Caption = "Navigation Canvas";
            stateButtonTool27.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool27.SharedPropsInternal.Caption = "DockManager Canvas";
            stateButtonTool28.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool28.SharedPropsInternal.Caption = "InboxControls Canvas";
            stateButtonTool29.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool29.SharedPropsInternal.Caption = "Tabs Canvas";
            stateButtonTool30.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool30.SharedPropsInternal.Caption = "Start Page";
            stateButtonTool31.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool31.SharedPropsInternal.Caption = "Misc Canvas";
            stateButtonTool32.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool32.SharedPropsInternal.Caption = "Panels Canvas";
            buttonTool20.SharedPropsInternal.Caption = "Import Resources...";
            buttonTool21.SharedPropsInternal.Caption = "Export Resources...";
            stateButtonTool33.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool33.SharedPropsInternal.Caption = "Ribbon Canvas";
            buttonTool22.SharedPropsInternal.Caption = "Style Library Properties...";
            buttonTool23.SharedPropsInternal.Caption = "Export Images...";
            popupMenuTool9.SharedPropsInternal.Caption = "&New";
            popupMenuTool9.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool24,
            buttonTool25});
            buttonTool26.SharedPropsInternal.Caption = "New Style Library from &Template";
            buttonTool27.SharedPropsInternal.Caption = "Manage ISL Generator Color Categories...";
            buttonTool28.SharedPropsInternal.Caption = "&New Style Library...";
            buttonTool28.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
            stateButtonTool34.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool34.SharedPropsInternal.Caption = "Style Library Properties Pane";
            stateButtonTool35.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool35.SharedPropsInternal.Caption = "Splitters Canvas";
            stateButtonTool36.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool36.SharedPropsInternal.Caption = "Messages Canvas";
            stateButtonTool37.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool37.SharedPropsInternal.Caption = "RadialMenu Canvas";
            stateButtonTool38.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool38.SharedPropsInternal.Caption = "LiveTileView Canvas";
            stateButtonTool39.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool39.SharedPropsInternal.Caption = "PivotGrid Canvas";
            stateButtonTool40.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.Always;
            stateButtonTool40.SharedPropsInternal.Caption = "Carousel Canvas";
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool5,
            popupMenuTool6,
            popupMenuTool7,
            buttonTool13,
            buttonTool14,
            buttonTool15,
            listTool2,
            buttonTool16,
            buttonTool17,
            buttonTool18,
            buttonTool19,
            popupMenuTool8,
            stateButtonTool21,
            stateButtonTool22,
            stateButtonTool23,
            stateButtonTool24,
            stateButtonTool25,
            stateButtonTool26,
            stateButtonTool27,
            stateButtonTool28,
            stateButtonTool29,
            stateButtonTool30,
            stateButtonTool31,
            stateButtonTool32,
            buttonTool20,
            buttonTool21,
            stateButtonTool33,
            buttonTool22,
            buttonTool23,
            popupMenuTool9,
            buttonTool26,
            buttonTool27,
            buttonTool28,
            stateButtonTool34,
            stateButtonTool35,
            stateButtonTool36,
            stateButtonTool37,
            stateButtonTool38,
            stateButtonTool39,
            stateButtonTool40});
            this.ultraToolbarsManager1.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.ultraToolbarsManager1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.BeforeDisplayCustomizeDialog += new Infragistics.Win.UltraWinToolbars.BeforeDisplayCustomizeDialogEventHandler(this.ultraToolbarsManager1_BeforeDisplayCustomizeDialog);
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            // 
            // _AppStylistDialog_Toolbars_Dock_Area_Right
            // 
            this._AppStylistDialog_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._AppStylistDialog_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(199)))), ((int)(((byte)(203)))));
            this._AppStylistDialog_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._AppStylistDialog_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(28)))), ((int)(((byte)(85)))));
            this._AppStylistDialog_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(862, 20);
            this._AppStylistDialog_Toolbars_Dock_Area_Right.Name = "_AppStylistDialog_Toolbars_Dock_Area_Right";
            this._AppStylistDialog_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 411);
            this._AppStylistDialog_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _AppStylistDialog_Toolbars_Dock_Area_Top
            // 
            this._AppStylistDialog_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._AppStylistDialog_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(199)))), ((int)(((byte)(203)))));
            this._AppStylistDialog_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._AppStylistDialog_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(28)))), ((int)(((byte)(85)))));
            this._AppStylistDialog_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._AppStylistDialog_Toolbars_Dock_Area_Top.Name = "_AppStylistDialog_Toolbars_Dock_Area_Top";
            this._AppStylistDialog_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(862, 20);
            this._AppStylistDialog_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _AppStylistDialog_Toolbars_Dock_Area_Bottom
            // 
            this._AppStylistDialog_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._AppStylistDialog_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(199)))), ((int)(((byte)(203)))));
            this._AppStylistDialog_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._AppStylistDialog_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(28)))), ((int)(((byte)(85)))));
            this._AppStylistDialog_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 431);
            this._AppStylistDialog_Toolbars_Dock_Area_Bottom.Name = "_AppStylistDialog_Toolbars_Dock_Area_Bottom";
            this._AppStylistDialog_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(862, 0);
            this._AppStylistDialog_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // ultraDockManager1
            // 
            this.ultraDockManager1.AnimationEnabled = false;
            this.ultraDockManager1.CaptionButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            this.ultraDockManager1.CaptionStyle = Infragistics.Win.UltraWinDock.CaptionStyle.VS2005;
            appearance9.ForeColor = System.Drawing.Color.Black;
            this.ultraDockManager1.DefaultPaneSettings.ActiveCaptionAppearance = appearance9;
            appearance10.FontData.BoldAsString = "True";
            appearance10.FontData.Name = "Tahoma";
            appearance10.FontData.SizeInPoints = 8F;
            appearance10.ForeColor = System.Drawing.Color.Black;
            this.ultraDockManager1.DefaultPaneSettings.Appearance = appearance10;
            this.ultraDockManager1.DefaultPaneSettings.CanDisplayAsMdiChild = Infragistics.Win.DefaultableBoolean.False;
            appearance11.FontData.BoldAsString = "True";
            appearance11.FontData.Name = "Tahoma";
            appearance11.FontData.SizeInPoints = 8F;
            appearance11.ForeColor = System.Drawing.Color.Black;
            appearance11.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance5.ImageBackground")));
            appearance11.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 15, 0, 0);
            appearance11.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            appearance11.TextVAlignAsString = "Middle";
            this.ultraDockManager1.DefaultPaneSettings.CaptionAppearance = appearance11;
            appearance12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(199)))), ((int)(((byte)(203)))));
            this.ultraDockManager1.DefaultPaneSettings.PaneAppearance = appearance12;
            appearance13.FontData.Name = "Tahoma";
            appearance13.FontData.SizeInPoints = 8F;
            appearance13.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance7.ImageBackground")));
            this.ultraDockManager1.DefaultPaneSettings.TabAppearance = appearance13;
            dockAreaPane1.DockedBefore = new System.Guid("5723e383-239e-4cf7-b65a-da842d8048d4");
            dockableControlPane1.Control = this.pnlProperties;
            dockableControlPane1.Key = "Properties";
            dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(416, 200, 184, 120);
            dockableControlPane1.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane1.Size = new System.Drawing.Size(100, 100);
            dockableControlPane1.Text = "  Properties";
            dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1});
            dockAreaPane1.Size = new System.Drawing.Size(841, 278);
            dockAreaPane2.DockedBefore = new System.Guid("42dd4994-908e-4b01-afa8-807c5d6c9792");
            dockableControlPane2.Control = this.pnlRoleExplorer;
            dockableControlPane2.Key = "Style Explorer";
            dockableControlPane2.OriginalControlBounds = new System.Drawing.Rectangle(24, 16, 176, 120);
            dockableControlPane2.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane2.Size = new System.Drawing.Size(100, 125);
            dockableControlPane2.Text = "  Style Explorer";
            dockAreaPane2.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane2});
            dockAreaPane2.Size = new System.Drawing.Size(272, 128);
            dockableControlPane3.Control = this.pnlStyleLibraryProperties;
            dockableControlPane3.FlyoutSize = new System.Drawing.Size(299, -1);
            dockableControlPane3.Key = "Style Library Properties";
            dockableControlPane3.OriginalControlBounds = new System.Drawing.Rectangle(295, 163, 272, 105);
            dockableControlPane3.Pinned = false;
            dockableControlPane3.Size = new System.Drawing.Size(100, 100);
            dockableControlPane3.Text = "Style Library Properties";
            dockAreaPane3.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane3});
            dockAreaPane3.Size = new System.Drawing.Size(307, 126);
            this.ultraDockManager1.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaPane1,
            dockAreaPane2,
            dockAreaPane3});
            this.ultraDockManager1.DragWindowStyle = Infragistics.Win.UltraWinDock.DragWindowStyle.LayeredWindow;
            this.ultraDockManager1.HostControl = this;
            this.ultraDockManager1.ShowDisabledButtons = false;
            appearance14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(199)))), ((int)(((byte)(203)))));
            appearance14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(199)))), ((int)(((byte)(203)))));
            this.ultraDockManager1.SplitterBarAppearance = appearance14;
            appearance15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(199)))), ((int)(((byte)(203)))));
            this.ultraDockManager1.UnpinnedTabAreaAppearance = appearance15;
            this.ultraDockManager1.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.Office2007;
            this.ultraDockManager1.AfterPaneButtonClick += new Infragistics.Win.UltraWinDock.PaneButtonEventHandler(this.ultraDockManager1_AfterPaneButtonClick);
            this.ultraDockManager1.InitializeNavigatorItemDescription += new Infragistics.Win.UltraWinDock.InitializeNavigatorItemDescriptionHandler(this.ultraDockManager1_InitializeNavigatorItemDescription);
            // 
            // _AppStylistDialogUnpinnedTabAreaLeft
            // 
            this._AppStylistDialogUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._AppStylistDialogUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._AppStylistDialogUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 20);
            this._AppStylistDialogUnpinnedTabAreaLeft.Name = "_AppStylistDialogUnpinnedTabAreaLeft";
            this._AppStylistDialogUnpinnedTabAreaLeft.Owner = this.ultraDockManager1;
            this._AppStylistDialogUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 411);
            this.inboxControlStyler1.SetStyleSettings(this._AppStylistDialogUnpinnedTabAreaLeft, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this._AppStylistDialogUnpinnedTabAreaLeft.TabIndex = 5;
            // 
            // _AppStylistDialogUnpinnedTabAreaRight
            // 
            this._AppStylistDialogUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._AppStylistDialogUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._AppStylistDialogUnpinnedTabAreaRight.Location = new System.Drawing.Point(841, 20);
            this._AppStylistDialogUnpinnedTabAreaRight.Name = "_AppStylistDialogUnpinnedTabAreaRight";
            this._AppStylistDialogUnpinnedTabAreaRight.Owner = this.ultraDockManager1;
            this._AppStylistDialogUnpinnedTabAreaRight.Size = new System.Drawing.Size(21, 411);
            this.inboxControlStyler1.SetStyleSettings(this._AppStylistDialogUnpinnedTabAreaRight, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this._AppStylistDialogUnpinnedTabAreaRight.TabIndex = 6;
            // 
            // _AppStylistDialogUnpinnedTabAreaTop
            // 
            this._AppStylistDialogUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._AppStylistDialogUnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._AppStylistDialogUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 20);
            this._AppStylistDialogUnpinnedTabAreaTop.Name = "_AppStylistDialogUnpinnedTabAreaTop";
            this._AppStylistDialogUnpinnedTabAreaTop.Owner = this.ultraDockManager1;
            this._AppStylistDialogUnpinnedTabAreaTop.Size = new System.Drawing.Size(841, 0);
            this.inboxControlStyler1.SetStyleSettings(this._AppStylistDialogUnpinnedTabAreaTop, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this._AppStylistDialogUnpinnedTabAreaTop.TabIndex = 7;
            // 
            // _AppStylistDialogUnpinnedTabAreaBottom
            // 
            this._AppStylistDialogUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._AppStylistDialogUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._AppStylistDialogUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 431);
            this._AppStylistDialogUnpinnedTabAreaBottom.Name = "_AppStylistDialogUnpinnedTabAreaBottom";
            this._AppStylistDialogUnpinnedTabAreaBottom.Owner = this.ultraDockManager1;
            this._AppStylistDialogUnpinnedTabAreaBottom.Size = new System.Drawing.Size(841, 0);
            this.inboxControlStyler1.SetStyleSettings(this._AppStylistDialogUnpinnedTabAreaBottom, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this._AppStylistDialogUnpinnedTabAreaBottom.TabIndex = 8;
            // 
            // _AppStylistDialogAutoHideControl
            // 
            this._AppStylistDialogAutoHideControl.Controls.Add(this.dockableWindow1);
            this._AppStylistDialogAutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._AppStylistDialogAutoHideControl.Location = new System.Drawing.Point(537, 20);
            this._AppStylistDialogAutoHideControl.Name = "_AppStylistDialogAutoHideControl";
            this._AppStylistDialogAutoHideControl.Owner = this.ultraDockManager1;
            this._AppStylistDialogAutoHideControl.Size = new System.Drawing.Size(304, 411);
            this.inboxControlStyler1.SetStyleSettings(this._AppStylistDialogAutoHideControl, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this._AppStylistDialogAutoHideControl.TabIndex = 9;
            // 
            // dockableWindow4
            // 
            this.dockableWindow4.Controls.Add(this.pnlProperties);
            this.dockableWindow4.Location = new System.Drawing.Point(0, 5);
            this.dockableWindow4.Name = "dockableWindow4";
            this.dockableWindow4.Owner = this.ultraDockManager1;
            this.dockableWindow4.Size = new System.Drawing.Size(841, 278);
            this.inboxControlStyler1.SetStyleSettings(this.dockableWindow4, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.dockableWindow4.TabIndex = 51;
            // 
            // dockableWindow3
            // 
            this.dockableWindow3.Controls.Add(this.pnlRoleExplorer);
            this.dockableWindow3.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow3.Name = "dockableWindow3";
            this.dockableWindow3.Owner = this.ultraDockManager1;
            this.dockableWindow3.Size = new System.Drawing.Size(272, 128);
            this.dockableWindow3.TabIndex = 52;
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Controls.Add(this.pnlStyleLibraryProperties);
            this.dockableWindow1.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.ultraDockManager1;
            this.dockableWindow1.Size = new System.Drawing.Size(272, 126);
            this.inboxControlStyler1.SetStyleSettings(this.dockableWindow1, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.dockableWindow1.TabIndex = 53;
            // 
            // windowDockingArea1
            // 
            this.windowDockingArea1.Controls.Add(this.dockableWindow4);
            this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.windowDockingArea1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea1.Location = new System.Drawing.Point(0, 148);
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.ultraDockManager1;
            this.windowDockingArea1.Size = new System.Drawing.Size(841, 283);
            this.inboxControlStyler1.SetStyleSettings(this.windowDockingArea1, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.windowDockingArea1.TabIndex = 14;
            // 
            // windowDockingArea3
            // 
            this.windowDockingArea3.Controls.Add(this.dockableWindow3);
            this.windowDockingArea3.Dock = System.Windows.Forms.DockStyle.Left;
            this.windowDockingArea3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea3.Location = new System.Drawing.Point(0, 20);
            this.windowDockingArea3.Name = "windowDockingArea3";
            this.windowDockingArea3.Owner = this.ultraDockManager1;
            this.windowDockingArea3.Size = new System.Drawing.Size(277, 128);
            this.inboxControlStyler1.SetStyleSettings(this.windowDockingArea3, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.windowDockingArea3.TabIndex = 21;
            // 
            // appStylistSupport
            // 
            this.appStylistSupport.AutoRefreshEnabled = true;
            this.appStylistSupport.IslGeneratorLibraryFolder = null;
            this.appStylistSupport.IslGeneratorPaletteFolder = null;
            this.appStylistSupport.IslGeneratorTemplateFolder = null;
            this.appStylistSupport.OwningWindow = this;
            this.appStylistSupport.FileNameChanged += new System.EventHandler(this.appStylistSupport_FileNameChanged);
            this.appStylistSupport.SelectedObjectNameChanged += new System.EventHandler(this.appStylistSupport_SelectedObjectNameChanged);
            this.appStylistSupport.DirtyChanged += new System.EventHandler(this.appStylistSupport_DirtyChanged);
            this.appStylistSupport.StyleChanged += new System.EventHandler(this.appStylistSupport_StyleChanged);
            this.appStylistSupport.NewStyleSetCreated += new Infragistics.Win.AppStyling.Runtime.NewStyleSetCreatedEventHandler(this.appStylistSupport_NewStyleSetCreated);
            this.appStylistSupport.StyleLibrarySaved += new Infragistics.Win.AppStyling.Runtime.StyleLibrarySavedEventHandler(this.appStylistSupport_StyleLibrarySaved);
            this.appStylistSupport.StyleLibraryOpened += new Infragistics.Win.AppStyling.Runtime.StyleLibraryOpenedEventHandler(this.appStylistSupport_StyleLibraryOpened);
            // 
            // ultraTabbedMdiManager1
            // 
            this.ultraTabbedMdiManager1.AllowMaximize = true;
            this.ultraTabbedMdiManager1.AllowNestedTabGroups = Infragistics.Win.DefaultableBoolean.True;
            appearance16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(143)))), ((int)(((byte)(152)))));
            appearance16.BorderColor = System.Drawing.Color.Transparent;
            appearance16.BorderColor3DBase = System.Drawing.Color.Transparent;
            appearance16.ForeColor = System.Drawing.Color.White;
            appearance16.TextVAlignAsString = "Bottom";
            this.ultraTabbedMdiManager1.Appearance = appearance16;
            this.ultraTabbedMdiManager1.BorderColor = System.Drawing.Color.Transparent;
            this.ultraTabbedMdiManager1.BorderStyle = Infragistics.Win.UltraWinTabbedMdi.MdiClientBorderStyle.Office2007;
            this.ultraTabbedMdiManager1.MdiParent = this;
            this.ultraTabbedMdiManager1.TabGroupSettings.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            this.ultraTabbedMdiManager1.TabGroupSettings.TabButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            this.ultraTabbedMdiManager1.TabSettings.HotTrack = Infragistics.Win.DefaultableBoolean.True;
            appearance17.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ultraTabbedMdiManager1.TabSettings.HotTrackTabAppearance = appearance17;
            appearance18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(28)))), ((int)(((byte)(85)))));
            appearance18.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance26.ImageBackground")));
            appearance18.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 12, 6, 0);
            appearance18.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.ultraTabbedMdiManager1.TabSettings.SelectedTabAppearance = appearance18;
            this.ultraTabbedMdiManager1.TabSettings.TabCloseAction = Infragistics.Win.UltraWinTabbedMdi.MdiTabCloseAction.CloseForm;
            this.ultraTabbedMdiManager1.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.ultraTabbedMdiManager1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraTabbedMdiManager1.RestoreTab += new Infragistics.Win.UltraWinTabbedMdi.RestoreTabEventHandler(this.ultraTabbedMdiManager1_RestoreTab);
            this.ultraTabbedMdiManager1.TabSelecting += new Infragistics.Win.UltraWinTabbedMdi.CancelableMdiTabEventHandler(this.ultraTabbedMdiManager1_TabSelecting);
            this.ultraTabbedMdiManager1.StoreTab += new Infragistics.Win.UltraWinTabbedMdi.StoreTabEventHandler(this.ultraTabbedMdiManager1_StoreTab);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(143)))), ((int)(((byte)(152)))));
            this.panel1.Controls.Add(this.lblPreviewCanvas);
            this.panel1.Controls.Add(this.btnRefresh);
            this.panel1.Controls.Add(this.chkAutoRefresh);
            this.panel1.Controls.Add(this.btnOptions);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(277, 20);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(564, 25);
            this.inboxControlStyler1.SetStyleSettings(this.panel1, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.panel1.TabIndex = 32;
            // 
            // lblPreviewCanvas
            // 
            this.lblPreviewCanvas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance19.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            appearance19.FontData.SizeInPoints = 12F;
            appearance19.ForeColor = System.Drawing.Color.White;
            appearance19.TextHAlignAsString = "Right";
            appearance19.TextVAlignAsString = "Middle";
            this.lblPreviewCanvas.Appearance = appearance19;
            this.lblPreviewCanvas.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPreviewCanvas.Location = new System.Drawing.Point(361, 1);
            this.lblPreviewCanvas.Name = "lblPreviewCanvas";
            this.lblPreviewCanvas.Size = new System.Drawing.Size(183, 21);
            this.lblPreviewCanvas.TabIndex = 28;
            this.lblPreviewCanvas.Text = "preview canvas";
            // 
            // btnRefresh
            // 
            this.btnRefresh.AcceptsFocus = false;
            appearance20.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance12.ImageBackground")));
            appearance20.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance20.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.btnRefresh.Appearance = appearance20;
            this.btnRefresh.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            appearance21.BorderColor = System.Drawing.Color.Transparent;
            appearance21.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance21.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance13.ImageBackground")));
            this.btnRefresh.HotTrackAppearance = appearance21;
            this.btnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefresh.Location = new System.Drawing.Point(8, 4);
            this.btnRefresh.Name = "btnRefresh";
            appearance22.BorderColor = System.Drawing.Color.Transparent;
            this.btnRefresh.PressedAppearance = appearance22;
            this.btnRefresh.ShowFocusRect = false;
            this.btnRefresh.Size = new System.Drawing.Size(16, 16);
            this.btnRefresh.TabIndex = 4;
            this.btnRefresh.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.btnRefresh.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnRefresh.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // chkAutoRefresh
            // 
            appearance23.BorderColor = System.Drawing.Color.Transparent;
            appearance23.Cursor = System.Windows.Forms.Cursors.Hand;
            appearance23.ForeColor = System.Drawing.Color.White;
            this.chkAutoRefresh.Appearance = appearance23;
            this.chkAutoRefresh.Checked = true;
            this.chkAutoRefresh.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkAutoRefresh.Location = new System.Drawing.Point(32, 3);
            this.chkAutoRefresh.Name = "chkAutoRefresh";
            this.chkAutoRefresh.Size = new System.Drawing.Size(120, 20);
            this.chkAutoRefresh.TabIndex = 3;
            this.chkAutoRefresh.Text = "Auto-Refresh";
            this.chkAutoRefresh.CheckedChanged += new System.EventHandler(this.chkAutoRefresh_CheckedChanged);
            // 
            // btnOptions
            // 
            appearance24.BorderColor = System.Drawing.Color.Transparent;
            appearance24.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance16.ImageBackground")));
            appearance24.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance24.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.btnOptions.Appearance = appearance24;
            this.btnOptions.AutoSize = true;
            this.btnOptions.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            appearance25.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance17.ImageBackground")));
            appearance25.ImageBackgroundStretchMargins = new Infragistics.Win.ImageBackgroundStretchMargins(6, 3, 6, 3);
            appearance25.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            this.btnOptions.HotTrackAppearance = appearance25;
            this.btnOptions.ImageSize = new System.Drawing.Size(16, 24);
            this.btnOptions.Location = new System.Drawing.Point(168, 5);
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.ShowFocusRect = false;
            this.btnOptions.ShowOutline = false;
            this.btnOptions.Size = new System.Drawing.Size(100, 16);
            this.btnOptions.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropDownButtonOnly;
            this.btnOptions.TabIndex = 2;
            this.btnOptions.Text = "Canvas Options";
            this.btnOptions.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.btnOptions.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.btnOptions.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.btnOptions.Visible = false;
            // 
            // windowDockingArea2
            // 
            this.windowDockingArea2.Dock = System.Windows.Forms.DockStyle.Right;
            this.windowDockingArea2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea2.Location = new System.Drawing.Point(529, 22);
            this.windowDockingArea2.Name = "windowDockingArea2";
            this.windowDockingArea2.Owner = this.ultraDockManager1;
            this.windowDockingArea2.Size = new System.Drawing.Size(312, 126);
            this.inboxControlStyler1.SetStyleSettings(this.windowDockingArea2, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.windowDockingArea2.TabIndex = 39;
            // 
            // pbWatermark
            // 
            appearance26.BackColor = System.Drawing.Color.White;
            appearance26.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance26.ImageHAlign = Infragistics.Win.HAlign.Right;
            appearance26.ImageVAlign = Infragistics.Win.VAlign.Top;
            this.pbWatermark.Appearance = appearance26;
            this.pbWatermark.BorderShadowColor = System.Drawing.Color.Empty;
            this.pbWatermark.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.pbWatermark.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pbWatermark.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbWatermark.Location = new System.Drawing.Point(277, 116);
            this.pbWatermark.Name = "pbWatermark";
            this.pbWatermark.ScaleImage = Infragistics.Win.ScaleImage.Always;
            this.pbWatermark.Size = new System.Drawing.Size(564, 32);
            this.pbWatermark.TabIndex = 45;
            this.pbWatermark.Visible = false;
            // 
            // AppStylistDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(862, 431);
            this.Controls.Add(this._AppStylistDialogAutoHideControl);
            this.Controls.Add(this.pbWatermark);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.windowDockingArea2);
            this.Controls.Add(this.windowDockingArea3);
            this.Controls.Add(this.windowDockingArea1);
            this.Controls.Add(this._AppStylistDialogUnpinnedTabAreaTop);
            this.Controls.Add(this._AppStylistDialogUnpinnedTabAreaBottom);
            this.Controls.Add(this._AppStylistDialogUnpinnedTabAreaLeft);
            this.Controls.Add(this._AppStylistDialogUnpinnedTabAreaRight);
            this.Controls.Add(this._AppStylistDialog_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._AppStylistDialog_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._AppStylistDialog_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this._AppStylistDialog_Toolbars_Dock_Area_Top);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Name = "AppStylistDialog";
            this.inboxControlStyler1.SetStyleSettings(this, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.Text = "AppStylist for Windows Forms";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.AppStylistDialog_Closing);
            this.Closed += new System.EventHandler(this.AppStylistDialog_Closed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.MdiChildActivate += new System.EventHandler(this.AppStylistDialog_MdiChildActivate);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).EndInit();
            this._AppStylistDialogAutoHideControl.ResumeLayout(false);
            this.dockableWindow4.ResumeLayout(false);
            this.dockableWindow3.ResumeLayout(false);
            this.dockableWindow1.ResumeLayout(false);
            this.windowDockingArea1.ResumeLayout(false);
            this.windowDockingArea3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabbedMdiManager1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoRefresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#endregion InitializeComponent

		#region Main

		/// <summary>
		/// Entry point. Error reporting is turned off, the dialog is built before any message loop
		/// exists, and the program ends at once if the constructor flagged a handled failure.
		/// </summary>
		[STAThread]
        static void Main( string[] commandLineArgs )
		{
			ExceptionManager.ReportingMode = ExceptionManager.ReportingModeOptions.None;

			StyleManager.EnableDesignerDefaultStyleSetName();

			AppStylistDialog appStylistDialog = new AppStylistDialog( commandLineArgs );

            if (AppStylistDialog.constructorExceptionGeneratedAndHandled)
            {
                return;
            }

            // The dialog is run through an application context that wraps it, instead of passing
            // the form straight to Application.Run.
            Application.Run( new AppStylingDesignerApplicationContext( appStylistDialog ) );
		}

		#endregion Main

		#region Private Methods

		#region InitializeSupportControls

		/// <summary>
		/// Moves the support component's explorer, property editor and library property editors
		/// into their dock panels, attaches the canvas options popup and matches the pane menu
		/// check to the pane.
		/// </summary>
		private void InitializeSupportControls()
		{
			this.OnInitializationStatusChanged(SR.GetString("Application_InitializeSupport_Status"));
		
			// Style Set List
			// 
			this.pnlRoleExplorer.Controls.Add(this.appStylistSupport.StyleSetListDropDown);
			// The drop-down docks to the top of the explorer panel; the explorer added next fills
			// the rest.
			this.appStylistSupport.StyleSetListDropDown.Dock = DockStyle.Top;
			
			// Role Explorer
			//
			this.pnlRoleExplorer.Controls.Add(this.appStylistSupport.RoleExplorer);
			(this.appStylistSupport.RoleExplorer).Dock = DockStyle.Fill;
			// Windows Forms docks children from the back of the z-order forward, so the Fill
			// control must be brought to the front to be laid out after the Top drop-down and take
			// only the remaining space.
			this.appStylistSupport.RoleExplorer.BringToFront();

			// Property Editor
			//
			this.pnlProperties.Controls.Add(this.appStylistSupport.PropertyEditor);
			(this.appStylistSupport.PropertyEditor).Dock = DockStyle.Fill;

			// SetOptionsControl returns early while PopupItem is null, so the Canvas Options
			// button stays untouched until this assignment.
			this.btnOptions.PopupItem = this.ultraPopupControlContainer1;

			// Style Library Properties Editors
			//
			this.pnlStyleLibraryProperties.Controls.Add(this.appStylistSupport.Office2007PropertiesEditor);
			(this.appStylistSupport.Office2007PropertiesEditor).Dock = DockStyle.Fill;

			// Later-added Top editors are docked first, so the Office2013 editor ends up at the
			// very top, the Office2010 one below it, and the earlier Fill editor takes what is
			// left.
			this.pnlStyleLibraryProperties.Controls.Add(this.appStylistSupport.Office2010PropertiesEditor);
			(this.appStylistSupport.Office2010PropertiesEditor).Dock = DockStyle.Top;

			this.pnlStyleLibraryProperties.Controls.Add(this.appStylistSupport.Office2013PropertiesEditor);
			this.appStylistSupport.Office2013PropertiesEditor.Dock = DockStyle.Top;


			// The pane's closed state may come from the saved dock layout read in the constructor,
			// so the menu check is taken from the pane, not from the designer default.
			StateButtonTool tool = this.ultraToolbarsManager1.Tools["Style Library Properties Pane"] as StateButtonTool;
			DockableControlPane pane = this.ultraDockManager1.ControlPanes[this.pnlStyleLibraryProperties];

			tool.Checked = !pane.Closed;
		}

		#endregion InitializeSupportControls

		#region CloseCanvases

		/// <summary>
		/// Hides the canvases without closing them, so the lazily created forms and the fields
		/// pointing to them stay valid and can be shown again.
		/// </summary>
		private void CloseCanvases()
		{
			// Loop through the MDI children and hide them.
			//
			foreach (Form form in this.MdiChildren)
				form.Hide();
		}

		#endregion CloseCanvases

		#region DisableAppStyling

		/// <summary>
		/// The tabbed MDI manager is a component, not a control, so the recursion below cannot
		/// reach it and its style library is set here directly.
		/// </summary>
		internal void DisableAppStyling()
		{
			this.OnInitializationStatusChanged(SR.GetString("Application_DisableAppStyling_Status"));
			this.ultraTabbedMdiManager1.StyleLibraryName = "AppStylistDesignerStyleLibrary";
			AppStylistDialog.DisableAppStyling(this, this.inboxControlStyler1);
		}

		/// <summary>
		/// With no inbox styler, only themed controls, toolbar dock areas and unpinned tab areas
		/// are switched; plain Windows controls are left alone.
		/// </summary>
		internal static void DisableAppStyling(Control containerControl)
		{
            AppStylistDialog.DisableAppStyling(containerControl, null);
		}

		/// <summary>
		/// Points every control under containerControl at the fixed designer style library, so the
		/// tool's own UI is not restyled by the library being edited. A canvas returns before its
		/// children are visited, so whole canvas subtrees keep the edited styles.
		/// </summary>
		internal static void DisableAppStyling(Control containerControl, InboxControlStyler inboxControlStyler)
		{
			// Don't disable canvases since we don't want to introduce a new style library in case we are doing a 
			// purge
			if (containerControl is CanvasBase)
				return;

			// An else-if chain: a control matching an earlier type never consults the inbox
			// styler, but its children are still visited below.
			if (containerControl is UltraControlBase)
			{
				((UltraControlBase)containerControl).StyleLibraryName = "AppStylistDesignerStyleLibrary";
			}
			else if (containerControl is UltraToolbarsDockArea)
			{
				// Each of the four toolbar dock areas refers to the same toolbars manager, so that
				// manager is set once per dock area.
				UltraToolbarsManager tm = ((UltraToolbarsDockArea)containerControl).ToolbarsManager;
				tm.StyleLibraryName = "AppStylistDesignerStyleLibrary";
			}
			else if (containerControl is UnpinnedTabArea)
			{
				UltraDockManager mgr = ((UnpinnedTabArea)containerControl).Manager;
				mgr.StyleLibraryName = "AppStylistDesignerStyleLibrary";
			}
			else if ( inboxControlStyler != null )
			{
				// Controls without inbox style settings give null here and are left as they are.
				InboxControlStyleSettings	inboxControlStyleSettings = inboxControlStyler.GetStyleSettings( containerControl );

				if ( inboxControlStyleSettings != null )
					inboxControlStyleSettings.StyleLibraryName = "AppStylistDesignerStyleLibrary";
			}

			// recurse
			//
			foreach (Control childControl in containerControl.Controls)
				DisableAppStyling(childControl, inboxControlStyler);
		}

		#endregion DisableAppStyling

		#region EnableControls

		/// <summary>
		/// Every library-dependent File menu item follows HasApplicationStyleLibrary; runs on first
		/// activation and whenever that property changes.
		/// </summary>
		private void EnableControls()
		{
			this.ultraToolbarsManager1.Tools["Save"].SharedProps.Enabled = this.HasApplicationStyleLibrary;
			this.ultraToolbarsManager1.Tools["Save As"].SharedProps.Enabled = this.HasApplicationStyleLibrary;
			this.ultraToolbarsManager1.Tools["Import Resources"].SharedProps.Enabled = this.HasApplicationStyleLibrary;
			this.ultraToolbarsManager1.Tools["Export Resources"].SharedProps.Enabled = this.HasApplicationStyleLibrary;
			this.ultraToolbarsManager1.Tools["Style Library Properties"].SharedProps.Enabled = this.HasApplicationStyleLibrary;
			this.ultraToolbarsManager1.Tools["Export Images"].SharedProps.Enabled = this.HasApplicationStyleLibrary;
			this.ultraToolbarsManager1.Tools["Manage ISL Generator Color Categories"].SharedProps.Enabled = this.HasApplicationStyleLibrary;
		}

		private void EnableCanvases(bool enabled)
		{
			// Loop through the MDI children
			//
			foreach (Form form in this.MdiChildren)
				form.Enabled = enabled;
		}

		#endregion EnableControls

		#region Load Canvases

		/// <summary>
		/// Creates every canvas through its lazy property and keeps it hidden until a library and
		/// its saved tab layout are loaded, then unchecks the matching View menu tools.
		/// </summary>
		private void LoadCanvases()
		{
			// Update the status.
			//
			this.OnInitializationStatusChanged(SR.GetString("Application_LoadingCanvases_Status"));

			// close all canvas forms
			this.CloseCanvases();

			// Set the visibility of the canvases to false until we load the saved layout
			//
			this.HomeCanvasForm.Visible = false;
			// Each getter also sets MdiParent, so after these lines every canvas exists as an MDI
			// child.
			this.CarouselCanvasForm.Visible = false;
			this.DockManagerCanvasForm.Visible = false;
			this.EditorsCanvasForm.Visible = false;
			this.WinGridCanvasForm.Visible = false;
			this.InboxControlsCanvasForm.Visible = false;
			this.LiveTileViewCanvasForm.Visible = false;
			this.MessagesCanvasForm.Visible = false;
			this.MiscCanvasForm.Visible = false;
			this.NavigationCanvasForm.Visible = false;
			this.PanelsCanvasForm.Visible = false;
			this.PivotGridCanvasForm.Visible = false;
			this.RadialMenuCanvasForm.Visible = false;
			this.RibbonCanvasForm.Visible = false;
			this.ScheduleCanvasForm.Visible = false;
			this.SplittersCanvasForm.Visible = false;
			this.TabsCanvasForm.Visible = false;
			this.ToolbarsCanvasForm.Visible = false;

			// Make sure tool state is in synch with form
			//
			SynchCanvasToolState(this.HomeCanvasForm);
			// The explicit syncs are needed because a new form is already invisible, so setting
			// Visible to false raises no VisibleChanged event and the handler would never clear
			// the tools.
			SynchCanvasToolState(this.CarouselCanvasForm);
			SynchCanvasToolState(this.DockManagerCanvasForm);
			SynchCanvasToolState(this.EditorsCanvasForm);
			SynchCanvasToolState(this.WinGridCanvasForm);
			SynchCanvasToolState(this.InboxControlsCanvasForm);
			SynchCanvasToolState(this.LiveTileViewCanvasForm);
			SynchCanvasToolState(this.MessagesCanvasForm);
			SynchCanvasToolState(this.MiscCanvasForm);
			SynchCanvasToolState(this.NavigationCanvasForm);
			SynchCanvasToolState(this.PanelsCanvasForm);
			SynchCanvasToolState(this.PivotGridCanvasForm);
			SynchCanvasToolState(this.RadialMenuCanvasForm);
			SynchCanvasToolState(this.RibbonCanvasForm);
			SynchCanvasToolState(this.ScheduleCanvasForm);
			SynchCanvasToolState(this.SplittersCanvasForm);
			SynchCanvasToolState(this.TabsCanvasForm);
			SynchCanvasToolState(this.ToolbarsCanvasForm);
		}

		#endregion LoadCanvases

		#region SetPropertyPaneHeight

		/// <summary>
		/// Stops the Properties pane from docking left or right and, when it is pinned, resizes its
		/// dock area so the whole property editor fits, then holds that height with equal minimum
		/// and maximum sizes.
		/// </summary>
		private void SetPropertyPaneHeight()
		{
			DockableControlPane pane = this.ultraDockManager1.ControlPanes[this.pnlProperties];

			pane.Settings.AllowDockLeft = DefaultableBoolean.False;
			pane.Settings.AllowDockRight = DefaultableBoolean.False;

			// An unpinned pane is shown as a flyout and keeps its size; only the docking limits
			// above apply.
			if (pane.Pinned == false)
				return;

			System.Windows.Forms.Control c = pane.Control;

			DockableWindow dockableWindow = c != null ? c.Parent as DockableWindow : null;
			WindowDockingArea area = dockableWindow != null ? dockableWindow.Parent as WindowDockingArea : null;

			if (area != null && area.MainUIElement != null)
			{
				// Bringing the docking area and window elements to their current client rectangles
				// lays the child controls out at current sizes before their height is read.
				area.MainUIElement.Rect = area.ClientRectangle;
				area.MainUIElement.VerifyChildElements();
			}


			if (dockableWindow != null && dockableWindow.MainUIElement != null)
			{
				dockableWindow.MainUIElement.Rect = dockableWindow.ClientRectangle;
				dockableWindow.MainUIElement.VerifyChildElements();
			}


			// Controls[0] is the property editor added by InitializeSupportControls, so this must
			// run after it; an empty panel would throw here.
			Control panel = pnlProperties.Controls[0];

			int height = panel.Height;
			// Despite its name, this local holds the dock area's current height.
			int width = pane.DockAreaPane.Size.Height;

			// For example a panel 257 high in a dock area 278 high, with an editor preferring 300,
			// gives a delta of 43 and a new dock area height of 321.
			int delta = this.appStylistSupport.PropertyEditor.GetPreferredSize().Height - height;

			// Resize the pane so the whole property editor is shown
			Size size = new Size(pane.Size.Width, width + delta);

			pane.DockAreaPane.Size = size;
			size.Width = 0;
			// Minimum and maximum get the same height, so the pane stays at exactly that height.
			pane.MinimumSize = size;
			pane.MaximumSize = size;
		}

		#endregion SetPropertyPaneHeight

		private static bool CanDisplaySelectionUI(System.Windows.Forms.Control control)
		{
			if (control == null)
				return true;

			if (control.GetType().Assembly == typeof(DiagnosticsSupport).Assembly)
				return false;

			if (control is CanvasBase)
				return true;

			if (control is AppStylistDialog || control is SplashScreen)
				return false;

			if (control is Infragistics.Win.Printing.UltraPrintPreviewDialog)
				return true;

			Infragistics.Win.IOwnedForm ownedForm = control as Infragistics.Win.IOwnedForm;
			if (ownedForm != null)
				return CanDisplaySelectionUI(ownedForm.Owner);

			System.Windows.Forms.Form frm = control as System.Windows.Forms.Form;
			if (frm != null)
			{
				if (frm.MdiParent is AppStylistDialog)
					return true;

				if (frm.Owner != null)
					return CanDisplaySelectionUI(frm.Owner);
			}

			return CanDisplaySelectionUI(control.Parent);
		}

		#region GenerateStyleLibrary

		/// <summary>
		/// Hands the remembered template and palette folders to the generator and copies them back
		/// afterwards, so folders picked there are kept even if generation is cancelled. Only a
		/// successful run marks a library as present and loads the layout.
		/// </summary>
		private void GenerateStyleLibrary()
		{
			this.appStylistSupport.IslGeneratorTemplateFolder = this.options.IslGeneratorTemplateFolder;
			this.appStylistSupport.IslGeneratorPaletteFolder = this.options.IslGeneratorPaletteFolder;

			bool result = this.appStylistSupport.GenerateStyleLibrary();

			this.options.IslGeneratorTemplateFolder = this.appStylistSupport.IslGeneratorTemplateFolder;
			this.options.IslGeneratorPaletteFolder = this.appStylistSupport.IslGeneratorPaletteFolder;

			if (!result)
				return;

			
			this.HasApplicationStyleLibrary = true;

			// Loads the saved tab layout once per session and enables the canvas menu tools.
			this.LoadMdiManagerLayout();
		}

		#endregion GenerateStyleLibrary

		#region GetCanvasForm

		/// <summary>
		/// Strips the nine-character "Canvas : " prefix, so "Canvas : PivotGrid" becomes
		/// "PivotGrid".
		/// </summary>
		private Form GetCanvasForm(StateButtonTool tool)
		{
			string name = tool.Key.Substring("Canvas : ".Length);

			return this.GetCanvasForm(name);
		}

		/// <summary>
		/// Maps a canvas name to its form, creating the form on first use; unknown names give null.
		/// The same names are menu key suffixes and the strings StoreTab saves, so renaming one
		/// breaks both the menu routing and saved layouts.
		/// </summary>
		private Form GetCanvasForm(string name)
		{
			switch (name)
			{
				case "Grid":
					return this.WinGridCanvasForm;
				case "Toolbars":
					return this.ToolbarsCanvasForm;
				case "Schedule":
					return this.ScheduleCanvasForm;
				case "Editors":
					return this.EditorsCanvasForm;
				case "Navigation":
					return this.NavigationCanvasForm;
				case "DockManager":
					return this.DockManagerCanvasForm;
				case "InboxControls":
					return this.InboxControlsCanvasForm;
				case "Tabs":
					return this.TabsCanvasForm;
				case "Home":
					return this.HomeCanvasForm;
				case "Messages":
					return this.MessagesCanvasForm;
				case "Misc":
					return this.MiscCanvasForm;
				case "Panels":
					return this.PanelsCanvasForm;
				case "Ribbon":
					return this.RibbonCanvasForm;
				case "Splitters":
					return this.SplittersCanvasForm;
				case "RadialMenu":
					return this.RadialMenuCanvasForm;
				case "LiveTileView":
					return this.LiveTileViewCanvasForm;
				case "PivotGrid":
					return this.PivotGridCanvasForm;
				case "Carousel":
					return this.CarouselCanvasForm;
			}

			return null;
		}

		#endregion GetCanvasForm

		#region GetCanvasName

		/// <summary>
		/// Inverse of GetCanvasForm; returns null for a form that is no canvas. The comparisons go
		/// through the lazy properties, so they can create canvas forms on the way.
		/// </summary>
		private string GetCanvasName(Form canvasForm)
		{
			string	name = null;

			if (canvasForm == this.WinGridCanvasForm)
				name = "Grid";
			else if (canvasForm == this.ToolbarsCanvasForm)
				name = "Toolbars";
			else if (canvasForm == this.ScheduleCanvasForm)
				name = "Schedule";
			else if (canvasForm == this.EditorsCanvasForm)
				name = "Editors";
			else if (canvasForm == this.NavigationCanvasForm)
				name = "Navigation";
			else if (canvasForm == this.DockManagerCanvasForm)
				name = "DockManager";
			else if (canvasForm == this.InboxControlsCanvasForm)
				name = "InboxControls";
			else if (canvasForm == this.TabsCanvasForm)
				name = "Tabs";
			else if (canvasForm == this.HomeCanvasForm)
				name = "Home";
			else if (canvasForm == this.MessagesCanvasForm)
				name = "Messages";
			else if (canvasForm == this.MiscCanvasForm)
				name = "Misc";
			else if (canvasForm == this.PanelsCanvasForm)
				name = "Panels";
			else if (canvasForm == this.RibbonCanvasForm)
				name = "Ribbon";
			else if (canvasForm == this.SplittersCanvasForm)
				name = "Splitters";
			else if (canvasForm == this.RadialMenuCanvasForm)
				name = "RadialMenu";
			else if (canvasForm == this.LiveTileViewCanvasForm)
				name = "LiveTileView";
			else if (canvasForm == this.pivotGridCanvasForm)
				name = "PivotGrid";
			else if (canvasForm == this.CarouselCanvasForm)
				name = "Carousel";

			return name;
		}

		#endregion GetCanvasName

		#region GetCanvasTool

		/// <summary>
		/// Joins the prefix to the canvas name, so the grid canvas gives the key "Canvas : Grid"; a
		/// non-canvas form gives null.
		/// </summary>
		private StateButtonTool GetCanvasTool(Form canvasForm)
		{
			string	name = this.GetCanvasName(canvasForm);

			if (name == null)
				return null;

			name = "Canvas : " + name;

			return this.ultraToolbarsManager1.Tools[name] as StateButtonTool;
		}

		#endregion GetCanvasTool

		#region GetShortPath

		/// <summary>
		/// Shortens a long path by cutting the folder part and keeping the file name. For
		/// "D:\Libraries\Shared\Themes\Archive\Dark.isl" (43 chars) with 40: the name "\Dark.isl"
		/// is 9 chars, leaving 31; the folder part is cut to 28 chars, giving
		/// "D:\Libraries\Shared\Themes\A...\Dark.isl", exactly 40. Paths within the limit return
		/// unchanged.
		/// </summary>
		private static string GetShortPath(string filePath, int lengthToDisplay)
		{
			if (filePath.Length > 0 && filePath.Length > lengthToDisplay)
			{
				string fileName = "\\" + Path.GetFileName(filePath);
				lengthToDisplay -= fileName.Length;

				// When the file name alone leaves 3 characters or fewer, there is no room for
				// folder text plus the ellipsis, so only the backslash and file name are returned.
				if (lengthToDisplay <= 3)
					return fileName;

				string displayPath = filePath.Remove(filePath.Length - fileName.Length, fileName.Length);
				displayPath = displayPath.Substring(0, lengthToDisplay - 3);
				return displayPath + "..." + fileName;
			}

			return filePath;
		}

		#endregion GetShortPath

		#region ManageISLGeneratorColorCategories

		private void ManageISLGeneratorColorCategories()
		{
			this.appStylistSupport.ShowColorCategoryManagerDialog();
		}

		#endregion ManageISLGeneratorColorCategories

		#region PopulateRecentFilesList

		/// <summary>
		/// Rebuilds the recent-files menu list from the options inside a toolbars
		/// BeginUpdate/EndUpdate pair, then refreshes the start page's own list. A path that fails
		/// to add is skipped without stopping the rest.
		/// </summary>
		private void PopulateRecentFilesList()
		{
			this.ultraToolbarsManager1.BeginUpdate();

			try
			{
				ListTool krTool = this.ultraToolbarsManager1.Tools["MRUList"] as ListTool;

				krTool.ListToolItems.Clear();
			
				// VerifyRecentFiles runs on the options before their list is read.
				this.options.VerifyRecentFiles();

				foreach (string file in this.options.RecentFiles)
				{
					try
					{
						string shortFile = GetShortPath(file, 40);
						// The full path is the item key, which the MRUList click opens, and the
						// shortened text is what the menu shows.
						krTool.ListToolItems.Add(file, shortFile);
					}
					catch (Exception)
					{
					}
				}
			}
			finally
			{
				this.ultraToolbarsManager1.EndUpdate();
			}

			// Creates the home canvas if it does not exist yet, so it can be called before
			// LoadCanvases.
			this.HomeCanvasForm.UpdateRecentFilesList();
		}

		#endregion PopulateRecentFilesList

		#region ProcessCommandLineArgs

		/// <summary>
		/// An empty argument array does nothing. The "EnableStylingAppStylist" keyword, compared
		/// case-insensitively, opens the runtime styling editor on this window once. Every other
		/// argument is tried as a library path until one opens: with "a.isl" and "b.isl", b is
		/// ignored if a opens and tried if a fails.
		/// </summary>
		private void ProcessCommandLineArgs()
		{
			if (this.commandLineArgs.Length == 0)
				return;

			this.OnInitializationStatusChanged(SR.GetString("Application_ProcessCommandLine_Status"));

			bool opened = false;

			foreach (string s in this.commandLineArgs)
			{
                // Look for the special command line to start the app for styling
                //
				if (String.Compare(s, "EnableStylingAppStylist", true) == 0 && !this.isStylingTheAppStylist)
				{
					// Created with this form's component container, so it is disposed together
					// with the form.
					AppStylistRuntime runtime = new AppStylistRuntime(this.components);

					runtime.StyleLibraryName = "AppStylistDesignerStyleLibrary";
					runtime.ShowRuntimeApplicationStylingEditor(this, "Styling AppStylist");

					this.isStylingTheAppStylist = true;
				}
				else
				if (!opened)
				{
					opened = this.OpenStyleLibrary(s, false);
				}
			}

			return;
		}

		#endregion ProcessCommandLineArgs

		#region RefreshDialogTitle

		/// <summary>
		/// Builds the title from the library file name, a localized "unnamed" text when there is
		/// none, and a trailing "*" when there are unsaved changes.
		/// </summary>
		private void RefreshDialogTitle()
		{
			string filename = this.appStylistSupport.FileName != null && this.appStylistSupport.FileName.Length > 0 ? this.appStylistSupport.FileName : SR.GetString("Unnamed_ApplicationStyleLibrary");
			string dirty = this.appStylistSupport.IsDirty ? "*" : String.Empty;


			string title = SR.GetString("Application_Dialog_Title", filename) + dirty;

			this.Text = title;
		}

		#endregion RefreshDialogTitle

		#region ShowSplashScreen

		/// <summary>
		/// Runs on the splash thread; Application.Run blocks here until the splash form closes, and
		/// only then does ExitThread run.
		/// </summary>
		private void ShowSplashScreen()
		{
			SplashScreen splashScreen = new SplashScreen();

			Application.Run(splashScreen);


			// If you don't call ExitThread, then all your STA objects on
			// this thread are never released. If you call Application.Exit then you have the
			// problem that Exit causes Invalidate to be called on all forms and the splashscreen
			// treats this as an indication that the user really wants to see the AppStylist, so it 
			// aborts the fade.
			Application.ExitThread();
		}

		#endregion ShowSplashScreen

		#region SynchCanvasToolState

		/// <summary>
		/// Sets the canvas's View menu check to its visibility. ToolClick events are off during the
		/// change so the menu handler does not show or hide the form again; the finally turns them
		/// back on even if the assignment throws. A null form or a form with no tool does nothing.
		/// </summary>
		private void SynchCanvasToolState(Form canvasForm)
		{
			if (canvasForm == null)
				return;

			StateButtonTool tool = this.GetCanvasTool(canvasForm);

			if (tool == null)
				return;

			this.ultraToolbarsManager1.EventManager.SetEnabled(ToolbarEventIds.ToolClick, false);

			try
			{
				tool.Checked = canvasForm.Visible;
			}
			finally
			{
				this.ultraToolbarsManager1.EventManager.SetEnabled(ToolbarEventIds.ToolClick, true);
			}
		}

		#endregion SynchCanvasToolState

		#region SetOptionsControl

		/// <summary>
		/// Shows the Canvas Options drop-down only when the active MDI child is a canvas that
		/// supplies an options control, and points the popup at that control. Nothing happens until
		/// the popup is attached and VerifyActiveMdiChildState has run once.
		/// </summary>
		private void SetOptionsControl()
		{

			if (this.btnOptions.PopupItem == null || !this.mdiChildActivated)
				return;

			if (this.ActiveMdiChild == null)
			{
				this.btnOptions.Hide();
				return;
			}

			CanvasBase	canvas = this.ActiveMdiChild as CanvasBase;

			if (canvas != null)
			{
                ((UltraPopupControlContainer)this.btnOptions.PopupItem).PopupControl = canvas.OptionsControl;

				if (canvas.OptionsControl != null)
				{
					this.btnOptions.Show();
				}
				else			
					this.btnOptions.Hide();
			}
			else
				this.btnOptions.Hide();
		}
		#endregion SetOptionsControl

		#region ShowOptionsDialog

		/// <summary>
		/// A new options dialog is created on each call; the options are applied again only when it
		/// returns OK.
		/// </summary>
		private void ShowOptionsDialog()
		{
			OptionsDialog   optionsDialog = new OptionsDialog();
			DialogResult    result = optionsDialog.ShowDialog(this, this.options);

			if (result != DialogResult.OK)
				return;

			this.ApplyOptions();
		}
		#endregion ShowOptionsDialog

		#region VerifyActiveMdiChildState

		/// <summary>
		/// Keeps each canvas's companion windows tied to its tab: dock manager floating windows,
		/// the spell-check dialog, the desktop alert and the appointment dialog are shown only
		/// while their canvas is active. The grid template is closed when another child is active,
		/// and a pending Misc print preview reset runs once that canvas is active.
		/// </summary>
		private void VerifyActiveMdiChildState()
		{
			// From now on SetOptionsControl stops returning early.
			this.mdiChildActivated = true;

			this.SetOptionsControl();

			// These lookups go through the lazy properties, so they can create canvases that were
			// not created yet.
			DockManagerCanvas dockManagerCanvas = this.DockManagerCanvasForm as DockManagerCanvas;
			if (dockManagerCanvas != null)
			{
				if (this.ActiveMdiChild == this.DockManagerCanvasForm)
					dockManagerCanvas.ShowFloatingWindows = true;
				else
					dockManagerCanvas.ShowFloatingWindows = false;
			}

			EditorsCanvas editorsCanvas = this.EditorsCanvasForm as EditorsCanvas;
			if (editorsCanvas != null)
			{
				if (this.ActiveMdiChild == this.EditorsCanvasForm)
					editorsCanvas.SpellCheckDialogVisible = true;
				else
					editorsCanvas.SpellCheckDialogVisible = false;
			}
			
			if (this.WinGridCanvasForm != null)
			{
                WinGridCanvas winGridCanvas = this.WinGridCanvasForm as WinGridCanvas;

                if (winGridCanvas != null && this.ActiveMdiChild != winGridCanvas)
                    winGridCanvas.CloseTemplate();
			}

            if (this.MiscCanvasForm != null)
            {
                MiscCanvas miscCanvas = this.MiscCanvasForm as MiscCanvas;
                // The pending flag is cleared only after the reset has actually run on the active
                // Misc canvas.
                if (miscCanvas != null && this.ActiveMdiChild == this.MiscCanvasForm && this.needResetPrintPreview)
                {
                    miscCanvas.ResetPrintPreview();

                    this.needResetPrintPreview = false;
                }

            }

			if (this.MessagesCanvasForm != null)
			{
				MessagesCanvas messagesCanvas = this.MessagesCanvasForm as MessagesCanvas;
				if (messagesCanvas != null)
				{
					if (this.ActiveMdiChild == this.MessagesCanvasForm)
						messagesCanvas.ShowDesktopAlert();
					else
						messagesCanvas.HideDesktopAlert();
				}
			}

			ScheduleCanvas scheduleCanvas = this.ScheduleCanvasForm as ScheduleCanvas;
			if (scheduleCanvas != null)
			{
				if (this.ActiveMdiChild == this.ScheduleCanvasForm)
					scheduleCanvas.AppointmentDialogVisible = true;
				else
					scheduleCanvas.AppointmentDialogVisible = false;
			}
		}

		#endregion VerifyActiveMdiChildState

		#endregion Private Methods

		#region Internal Methods

		/// <summary>
		/// Starts an empty library, marks a library as present (which enables the File menu items)
		/// and loads the tab layout once.
		/// </summary>
		internal void NewStyleLibrary()
		{
			this.appStylistSupport.NewStyleLibrary();

			this.HasApplicationStyleLibrary = true;

			this.LoadMdiManagerLayout();
		}

		/// <summary>
		/// Passes the current file name and asks for the open dialog to be shown.
		/// </summary>
		internal bool OpenStyleLibrary()
		{
			return this.OpenStyleLibrary(this.appStylistSupport.FileName);
		}

		internal bool OpenStyleLibrary(string filename)
		{
			return this.OpenStyleLibrary(filename, true);
		}

		/// <summary>
		/// On success the file name is read back from the support component rather than from the
		/// argument, since a dialog may have picked another file. It goes to the recent list, the
		/// menus are enabled and the tab layout is loaded once; on failure nothing changes.
		/// </summary>
		internal bool OpenStyleLibrary(string filename, bool showFileOpenDialog)
		{
			bool result = false;

			result = this.appStylistSupport.OpenStyleLibrary(filename, showFileOpenDialog);

			if (result)
			{
				this.options.AddRecentFile(this.appStylistSupport.FileName);
				this.PopulateRecentFilesList();

				this.HasApplicationStyleLibrary = true;

				this.LoadMdiManagerLayout();
			}

			return result;
		}

		internal bool SaveStyleLibrary()
		{
			bool result = this.appStylistSupport.SaveStyleLibrary();

			return result;
		}

		internal bool SaveStyleLibraryAs()
		{
			bool result = this.appStylistSupport.SaveStyleLibraryAs();

			return result;
		}

		#endregion Internal Methods

		#region Internal Properties

		/// <summary>
		/// Created on first access and reused for every later display.
		/// </summary>
		public Form AboutDialogForm
		{
			get
			{
				if (this.aboutDialogForm == null)
					this.aboutDialogForm = new AboutDialog(this.license);

				return this.aboutDialogForm;
			}
		}
		/// <summary>
		/// Lazy creation shared by all canvas properties: VisibleChanged is wired before MdiParent
		/// is set, so the View menu hears about every later visibility change.
		/// </summary>
		private Form WinGridCanvasForm
		{
			get
			{
				if (this.winGridCanvasForm == null)
				{
					this.winGridCanvasForm = new WinGridCanvas();
					this.winGridCanvasForm.VisibleChanged += new EventHandler(this.canvasForm_VisibleChanged);
					this.winGridCanvasForm.MdiParent = this;
				}

				return this.winGridCanvasForm;
			}
		}

		private Form ToolbarsCanvasForm
		{
			get
			{
				if (this.toolbarsCanvasForm == null)
				{
					this.toolbarsCanvasForm = new ToolbarCanvas();
					this.toolbarsCanvasForm.VisibleChanged += new EventHandler(this.canvasForm_VisibleChanged);
					this.toolbarsCanvasForm.MdiParent = this;
				}

				return this.toolbarsCanvasForm;
			}
		}

		private Form ScheduleCanvasForm
		{
			get
			{
				if (this.scheduleCanvasForm == null)
				{
					this.scheduleCanvasForm = new ScheduleCanvas();
					this.scheduleCanvasForm.VisibleChanged += new EventHandler(this.canvasForm_VisibleChanged);
					this.scheduleCanvasForm.MdiParent = this;
				}

				return this.scheduleCanvasForm;
			}
		}

		private Form EditorsCanvasForm
		{
			get
			{
				if (this.editorsCanvasForm == null)
				{
					this.editorsCanvasForm = new EditorsCanvas();
					this.editorsCanvasForm.VisibleChanged += new EventHandler(this.canvasForm_VisibleChanged);
					this.editorsCanvasForm.MdiParent = this;
				}

				return this.editorsCanvasForm;
			}
		}

		private Form NavigationCanvasForm
		{
			get
			{
				if (this.navigationCanvasForm == null)
				{
					this.navigationCanvasForm = new NavigationCanvas();
					this.navigationCanvasForm.VisibleChanged += new EventHandler(this.canvasForm_VisibleChanged);
					this.navigationCanvasForm.MdiParent = this;
					
				}

				return this.navigationCanvasForm;
			}
		}

		private Form DockManagerCanvasForm
		{
			get
			{
				if (this.dockManagerCanvasForm == null)
				{
					this.dockManagerCanvasForm = new DockManagerCanvas();
					this.dockManagerCanvasForm.VisibleChanged += new EventHandler(this.canvasForm_VisibleChanged);
					this.dockManagerCanvasForm.MdiParent = this;
				}

				return this.dockManagerCanvasForm;
			}
		}

		public Form InboxControlsCanvasForm
		{
			get
			{
				if (this.inboxControlsCanvasForm == null)
				{
					this.inboxControlsCanvasForm = new InboxControlCanvas();
					this.inboxControlsCanvasForm.VisibleChanged += new EventHandler(this.canvasForm_VisibleChanged);
					this.inboxControlsCanvasForm.MdiParent = this;
				}

				return this.inboxControlsCanvasForm;
			}
		}

		public Form TabsCanvasForm
		{
			get
			{
				if (this.tabsCanvasForm == null)
				{
					this.tabsCanvasForm = new TabCanvas();
					this.tabsCanvasForm.VisibleChanged += new EventHandler(this.canvasForm_VisibleChanged);
					this.tabsCanvasForm.MdiParent = this;
				}

				return this.tabsCanvasForm;
			}
		}

		public Form MessagesCanvasForm
		{
			get
			{
				if (this.messagesCanvasForm == null)
				{
					this.messagesCanvasForm = new MessagesCanvas();
					this.messagesCanvasForm.VisibleChanged += new EventHandler(this.canvasForm_VisibleChanged);
					this.messagesCanvasForm.MdiParent = this;
				}

				return this.messagesCanvasForm;
			}
		}

		public Form MiscCanvasForm
		{
			get
			{
				if (this.miscCanvasForm == null)
				{
					this.miscCanvasForm = new MiscCanvas();
					this.miscCanvasForm.VisibleChanged += new EventHandler(this.canvasForm_VisibleChanged);
					this.miscCanvasForm.MdiParent = this;
				}

				return this.miscCanvasForm;
			}
		}

		public Form PanelsCanvasForm
		{
			get
			{
				if (this.panelsCanvasForm == null)
				{
					this.panelsCanvasForm = new PanelsCanvas();
					this.panelsCanvasForm.VisibleChanged += new EventHandler(this.canvasForm_VisibleChanged);
					this.panelsCanvasForm.MdiParent = this;
				}

				return this.panelsCanvasForm;
			}
		}

		public Form RibbonCanvasForm
		{
			get
			{
				if (this.ribbonCanvasForm == null)
				{
					this.ribbonCanvasForm = new RibbonCanvas();
					this.ribbonCanvasForm.VisibleChanged += new EventHandler(this.canvasForm_VisibleChanged);
					this.ribbonCanvasForm.MdiParent = this;
				}

				return this.ribbonCanvasForm;
			}
		}

		public Form SplittersCanvasForm
		{
			get
			{
				if (this.splittersCanvasForm == null)
				{
					this.splittersCanvasForm = new SplittersCanvas();
					this.splittersCanvasForm.VisibleChanged += new EventHandler(this.canvasForm_VisibleChanged);
					this.splittersCanvasForm.MdiParent = this;
				}

				return this.splittersCanvasForm;
			}
		}

		public Form RadialMenuCanvasForm
		{
			get
			{
				if (this.radialMenuCanvasForm == null)
				{
					this.radialMenuCanvasForm = new RadialMenuCanvas();
					this.radialMenuCanvasForm.VisibleChanged += new EventHandler(this.canvasForm_VisibleChanged);
					this.radialMenuCanvasForm.MdiParent = this;
				}

				return this.radialMenuCanvasForm;
			}
		}

		public Form LiveTileViewCanvasForm
		{
			get
			{
				if (this.liveTileViewCanvasForm == null)
				{
					this.liveTileViewCanvasForm = new LiveTileViewCanvas();
					this.liveTileViewCanvasForm.VisibleChanged += new EventHandler(this.canvasForm_VisibleChanged);
					this.liveTileViewCanvasForm.MdiParent = this;
				}

				return this.liveTileViewCanvasForm;
			}
		}

		public Form PivotGridCanvasForm
		{
			get
			{
				if (this.pivotGridCanvasForm == null)
				{
					this.pivotGridCanvasForm = new PivotGridCanvas();
					this.pivotGridCanvasForm.VisibleChanged += new EventHandler(this.canvasForm_VisibleChanged);
					this.pivotGridCanvasForm.MdiParent = this;
				}

				return this.pivotGridCanvasForm;
			}
		}

		public Form CarouselCanvasForm
		{
			get
			{
				if (this.carouselCanvasForm == null)
				{
					this.carouselCanvasForm = new CarouselCanvas();
					this.carouselCanvasForm.VisibleChanged += new EventHandler(this.canvasForm_VisibleChanged);
					this.carouselCanvasForm.MdiParent = this;
				}

				return this.carouselCanvasForm;
			}
		}

		/// <summary>
		/// The setter acts only on a real change, so repeated successful opens do not re-run
		/// EnableControls.
		/// </summary>
		private bool HasApplicationStyleLibrary
		{
			get
			{
				return this.hasApplicationStyleLibrary;
			}
			set
			{
				if (this.hasApplicationStyleLibrary == value)
					return;

				this.hasApplicationStyleLibrary = value;

				this.EnableControls();
			}
		}

		private bool hasApplicationStyleLibrary;

		/// <summary>
		/// Unlike the other canvases, the start page receives this dialog and the shared options
		/// when it is built.
		/// </summary>
		public HomeCanvas HomeCanvasForm
		{
			get
			{
				if (this.homeCanvasForm == null)
				{
					this.homeCanvasForm = new HomeCanvas(this, this.options);
					this.homeCanvasForm.VisibleChanged += new EventHandler(this.canvasForm_VisibleChanged);
					this.homeCanvasForm.MdiParent = this;
				}

				return this.homeCanvasForm;
			}
		}

		/// <summary>
		/// Read-only access to the static splash event the constructor waits on.
		/// </summary>
		internal static ManualResetEvent SplashLoadedEvent
		{
			get{ return splashLoadedEvent; }
		}

		private UseThemesDialog UseThemesDialog
		{
			get
			{
				if (this.useThemesDialog == null)
				{
					this.useThemesDialog = new UseThemesDialog();
				}

				return this.useThemesDialog;
			}
		}
		#endregion Internal Properties

		/// <summary>
		/// Keeps the support component's auto-refresh in step with the check box.
		/// </summary>
		private void chkAutoRefresh_CheckedChanged(object sender, System.EventArgs e)
		{
			this.appStylistSupport.AutoRefreshEnabled = this.chkAutoRefresh.Checked;
		}

		/// <summary>
		/// Calls UpdateStyleManager on demand, whatever the auto-refresh setting.
		/// </summary>
		private void btnRefresh_Click(object sender, System.EventArgs e)
		{
			this.appStylistSupport.UpdateStyleManager();
		}

		/// <summary>
		/// Saves the options object, separate from the layout file written in Closing, and closes
		/// the default layout snapshots. Completion is signalled here too, so
		/// InitializationComplete still fires if the window closes without ever being activated.
		/// </summary>
		private void AppStylistDialog_Closed(object sender, System.EventArgs e)
		{
			this.options.Save();

			// Dispose off the memory streams for default DockManager and ToolbarsManager layouts.
			// 
			if (null != this.msDefaultDockManagerLayout)
				this.msDefaultDockManagerLayout.Close();
			if (null != this.msDefaultToolbarsManagerLayout)
				this.msDefaultToolbarsManagerLayout.Close();

			this.OnInitializationComplete();
		}

		/// <summary>
		/// Loads a canvas's user controls when its tab is selected, so untouched canvases stay
		/// light. It is skipped while startup activates the children.
		/// </summary>
		private void ultraTabbedMdiManager1_TabSelecting(object sender, Infragistics.Win.UltraWinTabbedMdi.CancelableMdiTabEventArgs e)
		{
			// Load the user controls of a canvas when its tab gets selected, but not
			// while the MDI children are being activated.

			if (!this.activatingMdiChildren)
			{
				CanvasBase canvas = e.Tab.Form as CanvasBase;
				if (canvas != null)
					canvas.LoadUserControls();
			}
		}


		/// <summary>
		/// The opened file goes to the recent list, and the Misc print preview is reset now or
		/// flagged for its next activation.
		/// </summary>
		private void appStylistSupport_StyleLibraryOpened(object sender, StyleLibraryOpenedEventArgs e)
		{
			this.options.AddRecentFile(e.FileName);
			this.PopulateRecentFilesList();

			// Reset the misc print preview so that it shows up again
			this.ResetMiscPrintPreview();
		}

		private void appStylistSupport_StyleLibrarySaved(object sender, StyleLibrarySavedEventArgs e)
		{
			this.options.AddRecentFile(e.FileName);
			this.PopulateRecentFilesList();
		}

		/// <summary>
		/// Asks whether new style sets should use themes while the options still say to prompt. Yes
		/// or No stores the answer; any other result keeps the earlier preference. A remembered
		/// choice turns off future prompts. With the preference on, the new set's UseThemes is
		/// cleared.
		/// </summary>
		private void appStylistSupport_NewStyleSetCreated(object sender, NewStyleSetCreatedEventArgs e)
		{
			// Prompt the user to turn off the themes
			if (this.options.PromptToTurnOffThemesOnNewStyleSets)
			{
				// Finds the top modal form so the prompt is owned by whatever dialog is currently
				// in front.
				Form owner = this.GetDialogOwner();

				switch (this.UseThemesDialog.ShowDialog(owner))
				{
					case DialogResult.Yes:
						this.options.TurnOffThemesOnNewStyleSets = true;
						break;
					case DialogResult.No:
						this.options.TurnOffThemesOnNewStyleSets = false;
						break;
				}

				this.options.PromptToTurnOffThemesOnNewStyleSets = !this.UseThemesDialog.RememberChoice;
			}

			if (this.options.TurnOffThemesOnNewStyleSets)
			{
				e.UseThemes = false;
			}

			this.ResetMiscPrintPreview();
		}

		/// <summary>
		/// Saves the canvas name, such as "Grid", with each tab so RestoreTab can find the same
		/// form again; tabs of non-canvas forms save nothing.
		/// </summary>
		private void ultraTabbedMdiManager1_StoreTab(object sender, Infragistics.Win.UltraWinTabbedMdi.StoreTabEventArgs e)
		{
			string canvasName = this.GetCanvasName(e.Tab.Form);

			if (canvasName != null)
				e.Tab.PersistedInfo = canvasName;
		}

		/// <summary>
		/// Reattaches a saved tab to the existing canvas form of that name. Canvases in any tab
		/// group other than the first get CanLoadUserControlsOverride set to true, those in the
		/// first group false. The saved visibility is then applied.
		/// </summary>
		private void ultraTabbedMdiManager1_RestoreTab(object sender, Infragistics.Win.UltraWinTabbedMdi.RestoreTabEventArgs e)
		{
			Form canvasForm = this.GetCanvasForm(e.Tab.PersistedInfo.ToString());

			if (canvasForm != null)
			{
				if (e.Tab.TabGroup != this.ultraTabbedMdiManager1.TabGroups[0])
				{
					CanvasBase cb = canvasForm as CanvasBase;
					if (cb != null)
						cb.CanLoadUserControlsOverride = true;
				}
				else
				{
					CanvasBase cb = canvasForm as CanvasBase;
					if (cb != null)
						cb.CanLoadUserControlsOverride = false;
				}
				e.Form = canvasForm;
				e.Form.Visible = e.WasVisible;
			}
		}

		/// <summary>
		/// Set by the first VerifyActiveMdiChildState; until then SetOptionsControl does nothing.
		/// </summary>
		private bool mdiChildActivated = false;

		/// <summary>
		/// Restores the dock and toolbar layouts from the snapshots taken at startup. Without a
		/// library yet, it only shows the start page and leaves the canvas reset to
		/// LoadMdiManagerLayout through a flag. With a library, it closes companion dialogs, hides
		/// all canvases, resets their layouts and shows them again in one batched update.
		/// </summary>
		private void OptionsDialog_ResetLayout(object sender, System.EventArgs e)
		{
			if (this.msDefaultDockManagerLayout != null)
			{
				try
				{
					this.ultraDockManager1.LoadFromBinary(this.msDefaultDockManagerLayout);
					// Loading advances the stream, so it is rewound for the next reset.
					this.msDefaultDockManagerLayout.Position = 0;
				}
				catch
				{
				}
			}

			if (this.msDefaultToolbarsManagerLayout != null)
			{
				try
				{
					this.ultraToolbarsManager1.LoadFromBinary(this.msDefaultToolbarsManagerLayout);
					this.msDefaultToolbarsManagerLayout.Position = 0;

					// The snapshot was taken in the constructor, before localization, so its
					// captions are the designer texts and must be localized again.
					this.LocalizeStrings();
				}
				catch
				{
				}
			}

			if (!this.HasApplicationStyleLibrary)
			{
				this.HomeCanvasForm.Show();

				this.haveResetLayoutsBeforeCanvasLoad = true;

				// A static switch read by the canvases themselves.
				CanvasBase.ShouldUseDefaults = true;

				return;
			}

			// Cleared so the ShowCanvases call below runs again instead of returning at once.
			this.haveLoadedCanvases = false;

			// User control loading stays off during the rebuild; ShowCanvases turns it back on in
			// its finally block.
			CanvasBase.CanLoadUserControls = false;

			this.SuspendLayout();

			this.ultraTabbedMdiManager1.BeginUpdate();

			ScheduleCanvas scheduleCanvas = this.ScheduleCanvasForm as ScheduleCanvas;

			if (scheduleCanvas != null)
				scheduleCanvas.CloseAppointmentDialog();

			EditorsCanvas editorsCanvas = this.EditorsCanvasForm as EditorsCanvas;
			if (editorsCanvas != null)
				editorsCanvas.CloseSpellCheckDialog();

			this.CloseCanvases();

			this.HomeCanvasForm.Show();

			this.ResetCanvasLayouts();

			this.ShowCanvases();

			this.ultraTabbedMdiManager1.EndUpdate();

			this.ResumeLayout();
		}

		/// <summary>
		/// Shows every MDI child except the start page once, inside suspended layout and a tabbed
		/// MDI update, then reactivates the child that was active before. The finally enables user
		/// control loading and sets the loaded flag even if a show throws, so there is no second
		/// attempt.
		/// </summary>
		internal void ShowCanvases()
		{
			if (this.haveLoadedCanvases)
				return;

			// If the ActiveMdiChild is a canvas, we need to activate it again.
			// Showing the new canvases caused it to be deactivated.
			System.Windows.Forms.Form activeMdiChild = this.ActiveMdiChild;

			#region Try..Finally
		
			try
			{
				// Force all resizing to occur synchronously when showing the mdi children
				this.Refresh();

				this.ultraTabbedMdiManager1.BeginUpdate();

				Form[]	mdiChildren = this.MdiChildren;

				if (mdiChildren != null && mdiChildren.Length > 0)
				{	
					mdiChildren[0].Parent.SuspendLayout();

					// Show the children if nessesary
					//
					for ( int i = 0 ;  i < mdiChildren.Length ;  i++ )
					{
						Form childForm = mdiChildren[i];

						// The start page is skipped here; callers show it themselves when needed.
						if (childForm != this.HomeCanvasForm)
						{
							childForm.Show();
						}
					}

					mdiChildren[0].Parent.ResumeLayout();
				}

				this.ultraTabbedMdiManager1.EndUpdate();
			}
			finally
			{
				// If the ActiveMdiChild is a canvas, we need to activate it again.
				// Showing the new canvases caused it to be deactivated.
				if (activeMdiChild != null)
					activeMdiChild.Activate();

				CanvasBase.CanLoadUserControls = true;

				this.haveLoadedCanvases = true;
			}	
			#endregion
		}

		/// <summary>
		/// Enables or disables the canvas tools
		/// </summary>
		/// <param name="enable"></param>
		internal void ToggleCanvasTools(bool enable)
		{
			// "Canvas : Home" is not in this list, so the start page can be toggled even before a
			// library exists.
			ultraToolbarsManager1.Tools["Canvas : Grid"].SharedProps.Enabled = enable;
			ultraToolbarsManager1.Tools["Canvas : Toolbars"].SharedProps.Enabled = enable;
			ultraToolbarsManager1.Tools["Canvas : Schedule"].SharedProps.Enabled = enable;
			ultraToolbarsManager1.Tools["Canvas : Editors"].SharedProps.Enabled = enable;
			ultraToolbarsManager1.Tools["Canvas : Navigation"].SharedProps.Enabled = enable;
			ultraToolbarsManager1.Tools["Canvas : DockManager"].SharedProps.Enabled = enable;
			ultraToolbarsManager1.Tools["Canvas : InboxControls"].SharedProps.Enabled = enable;
			ultraToolbarsManager1.Tools["Canvas : Tabs"].SharedProps.Enabled = enable;
			ultraToolbarsManager1.Tools["Canvas : Misc"].SharedProps.Enabled = enable;
			ultraToolbarsManager1.Tools["Canvas : Panels"].SharedProps.Enabled = enable;
			ultraToolbarsManager1.Tools["Canvas : Ribbon"].SharedProps.Enabled = enable;
			ultraToolbarsManager1.Tools["Canvas : Splitters"].SharedProps.Enabled = enable;
			ultraToolbarsManager1.Tools["Canvas : Messages"].SharedProps.Enabled = enable;
			ultraToolbarsManager1.Tools["Canvas : RadialMenu"].SharedProps.Enabled = enable;
			ultraToolbarsManager1.Tools["Canvas : LiveTileView"].SharedProps.Enabled = enable;
			ultraToolbarsManager1.Tools["Canvas : PivotGrid"].SharedProps.Enabled = enable;
			ultraToolbarsManager1.Tools["Canvas : Carousel"].SharedProps.Enabled = enable;
		}	
		#region GetDialogOwner

		/// <summary>
		/// Starts from the application's active form, or from this window when none is active.
		/// </summary>
		private Form GetDialogOwner()
		{
			return this.GetDialogOwner(Form.ActiveForm);
		}

		/// <summary>
		/// Climbs the owner chain to the first modal form or to a form with no owner. A non-modal
		/// tool window owned by a modal dialog gives that dialog.
		/// </summary>
		private Form GetDialogOwner(Form frm)
		{
			if (frm == null)
				return this;

			if (frm.Modal || frm.Owner == null)
				return frm;

			return this.GetDialogOwner(frm.Owner);
		}
		#endregion GetDialogOwner

		#region ApplyOptions

		/// <summary>
		/// Fills the recent-files list and pushes the role tooltip, preview and Office 2007 color
		/// scheme settings to their consumers; runs at load and after the options dialog returns
		/// OK.
		/// </summary>
		private void ApplyOptions()
		{
			this.OnInitializationStatusChanged(SR.GetString("Application_LoadUserSettings_Status"));

			this.PopulateRecentFilesList();

			RoleSelectionUI.Enabled = this.options.RoleSelectionToolTipsEnabled;

			bool	previewChunkVisivle;

			switch (this.options.PreviewChunkVisibleInRoleEditor)
			{

				case DefaultableBoolean.True: 
					previewChunkVisivle = true; 
					break;

				case DefaultableBoolean.False:
					previewChunkVisivle = false;
					break;

				default:
					// Default lets the screen decide: a primary screen 1366 pixels wide shows the
					// preview chunk, one 1024 wide does not.
					previewChunkVisivle = Utilities.GetPrimaryScreen().Bounds.Width >= 1280;
					break;

			}

			this.appStylistSupport.PropertyEditor.PreviewChunkVisibleInRoleEditor = previewChunkVisivle;

			// The color scheme is a static setting, so it applies across the whole process.
			Infragistics.Win.Office2007ColorTable.ColorScheme = this.options.Office2007_ColorScheme;
		}

		#endregion ApplyOptions

		#region LoadAppOptions

		private void LoadAppOptions()
		{
			string optionsPath = null;

			// A missing file at the per-user product folder falls back to the application data
			// folder. SaveAppOptions writes there when the primary path cannot be written, so a
			// session that saved to the fallback still finds its layout on the next start. If
			// neither file exists, only the default snapshots are taken.
			if (!File.Exists(this.fullOptionsPath))
			{
				// Look in the original location
				// 
				string originalOptionPath = string.Format("{0}\\{1}", Application.UserAppDataPath, OPTIONS_FILENAME);
				if (File.Exists(originalOptionPath))
					optionsPath = originalOptionPath;
			}


			XmlTextReader xmlReader = null;
			MemoryStream data = null;

			try
			{
				// Save off the default DockManager and ToolbarsManager layouts so we can
				// revert back to them if the ones in the options file are corrupt.
				// 
				if (null == this.msDefaultDockManagerLayout)
				{
					// The null checks take each snapshot only once, and before any saved layout is
					// applied, so they hold the designer layouts that a reset or a damaged load
					// falls back to.
					this.msDefaultDockManagerLayout = new MemoryStream();
					this.ultraDockManager1.SaveAsBinary(this.msDefaultDockManagerLayout);
					this.msDefaultDockManagerLayout.Position = 0;
				}
				if (null == this.msDefaultToolbarsManagerLayout)
				{
					this.msDefaultToolbarsManagerLayout = new MemoryStream();
					this.ultraToolbarsManager1.SaveAsBinary(this.msDefaultToolbarsManagerLayout, true);
					this.msDefaultToolbarsManagerLayout.Position = 0;
				}

				if (optionsPath != null)
				{
					xmlReader = new XmlTextReader(optionsPath);
				}
				else
				{
					// With neither file present, this returns after the snapshots have been taken
					// and the finally block has nothing to close.
					if (this.fullOptionsPath == null || !File.Exists(this.fullOptionsPath))
						return;

					xmlReader = new XmlTextReader(this.fullOptionsPath);
				}

				// A document containing a DTD makes the reader throw; the outer catch then
				// swallows it and the designer layouts stay.
				xmlReader.DtdProcessing = DtdProcessing.Prohibit;

				// Expected structure of the options file.
				// <AppStylist_Options Version="20" ToolCount="n">
				//   <Layouts>
				//     <ToolbarsManager>
				//       <Binary>binary</Binary>
				//     </ToolbarsManager>
				//     <DockManager>
				//       <Binary>binary</Binary>
				//     </DockManager>
				//     <TabbedMdiManager>
				//       <Binary>binary</Binary>
				//     </TabbedMdiManager>
				//   </Layouts>
				// </AppStylist_Options>

				// Move to the first element
				xmlReader.MoveToContent( );

				string version = xmlReader.GetAttribute( "Version" );
				// A missing or non-numeric ToolCount throws here and is swallowed by the outer
				// catch, leaving the designer layouts.
				int toolCount = int.Parse( xmlReader.GetAttribute( "ToolCount" ) );

                // Only load the options if the application tool count hasn't 
                // changed. If we did try to load the options and failed, we
                // would fall back to the raw menu structure, which puts the
                // menus out of sync with the toolbar icons.
                //
                if (version == OPTIONS_VERSION && toolCount == this.ultraToolbarsManager1.Tools.Count)
                {
                    // Each non-end node is treated as one layout element: its start tag is
                    // consumed, its Binary child is decoded from base64 into a fresh stream, and
                    // the reader's current name picks which manager receives it. A failure on one
                    // element skips only that element.
                    xmlReader.ReadStartElement("AppStylist_Options");
                    while (xmlReader.Read())
                    {
                        if (xmlReader.NodeType == XmlNodeType.EndElement)
                            continue;

                        try
                        {
                            // Read the start of the next element
                            xmlReader.ReadStartElement(xmlReader.Name);

                            string serializedData = xmlReader.ReadElementString("Binary");
                            byte[] binaryData = Convert.FromBase64String(serializedData);

                            // The previous stream is closed unless it was kept as the tabbed MDI
                            // layout, which must stay open until LoadMdiManagerLayout uses it.
                            if (data != null && !object.ReferenceEquals(data, this.msMdiManagerLayout))
                                data.Close();

                            data = new MemoryStream(binaryData);

                            switch (xmlReader.Name)
                            {
                                case "DockManager":
                                    this.ultraDockManager1.LoadFromBinary(data);

                                    // Attempt to reset the dock manager to default layout if it got corrupt
                                    // after attempting to load the layout.
                                    // 
                                    if (0 == this.ultraDockManager1.ControlPanes.Count)
                                    {
                                        try
                                        {
                                            this.ultraDockManager1.LoadFromBinary(this.msDefaultDockManagerLayout);
                                            this.msDefaultDockManagerLayout.Position = 0;
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    break;
                                case "ToolbarsManager":
                                    this.ultraToolbarsManager1.LoadFromBinary(data);
                                    break;
                                case "TabbedMdiManager":
                                    // The tabbed MDI layout is not applied now; it is kept as a
                                    // stream until a library is loaded and the canvases are shown.
                                    if (this.msMdiManagerLayout != null)
                                        this.msMdiManagerLayout.Close();
                                    this.msMdiManagerLayout = data;

                                    break;
                            }
                        }
                        catch (Exception)
                        {
                            //	Ignore binary deserialization errors.
                        }
                    }

                }
            }
            catch
            {
            }
            finally
            {
				// Same ownership rule as in the loop: only a stream not held as the MDI layout is
				// closed.
				if (data != null && !object.ReferenceEquals(data, this.msMdiManagerLayout))
					data.Close();
				
                if (xmlReader != null)
					xmlReader.Close();
			}
		}

		#endregion LoadAppOptions

		#region SaveAppOptions

		public void SaveAppOptions()
		{
			this.SaveAppOptions(this.fullOptionsPath);
		}

		/// <summary>
		/// Writes the options XML to filePath; a null path writes nothing. FileMode.Create replaces
		/// an existing file, and a failure at the primary path is retried once in the per-user
		/// application data folder, while a failure there is swallowed.
		/// </summary>
		public void SaveAppOptions(string filePath)
		{
			if (filePath == null)
				return;

			FileStream fs = null;
			XmlTextWriter xmlWriter = null;

			try
			{
				FileInfo fi = new FileInfo(filePath);

				if (fi.Directory.Exists == false)
					Directory.CreateDirectory(fi.DirectoryName);

				fs = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None);
				xmlWriter = new XmlTextWriter(fs, System.Text.Encoding.UTF8);

				xmlWriter.WriteStartDocument();

				// Structure of the options file
				//
				// <AppStylist_Options Version="20" ToolCount="n">
				//   <Layouts>
				//     <ToolbarsManager>
				//       <Binary>binary</Binary>
				//     </ToolbarsManager>
				//     <DockManager>
				//       <Binary>binary</Binary>
				//     </DockManager>
				//     <TabbedMdiManager>
				//       <Binary>binary</Binary>
				//     </TabbedMdiManager>
				//   </Layouts>
				// </AppStylist_Options>

				// Write the parent element
				xmlWriter.WriteStartElement("AppStylist_Options");
				xmlWriter.WriteAttributeString( "Version", OPTIONS_VERSION );
				// The count comes from the Closing handler and is later compared with the live
				// tool count, so a build with a different menu ignores the stored layouts.
				xmlWriter.WriteAttributeString("ToolCount", this.toolbarManagerToolCount.ToString());
			
				// Write each of the layouts
				//
				xmlWriter.WriteStartElement("Layouts");

				// Save the ToolbarsManager Layout
				//
				MemoryStream msToolbarsManager = new MemoryStream();
				this.ultraToolbarsManager1.SaveAsBinary(msToolbarsManager, true);
				// MemoryStream.ToArray still returns the written bytes after Close, so closing
				// first is fine.
				msToolbarsManager.Close();

				byte[] tmData = msToolbarsManager.ToArray();

				xmlWriter.WriteStartElement("ToolbarsManager");
				xmlWriter.WriteStartElement("Binary");
				xmlWriter.WriteBase64(tmData, 0, tmData.Length);
				xmlWriter.WriteEndElement();
				xmlWriter.WriteEndElement();

				// Save the DockManager Layout
				//		
				MemoryStream	msDockManager = new MemoryStream();
				this.ultraDockManager1.SaveAsBinary(msDockManager);
				msDockManager.Close();

				xmlWriter.WriteStartElement("DockManager");
				xmlWriter.WriteStartElement("Binary");
				byte[] dmData = msDockManager.ToArray();
				xmlWriter.WriteBase64(dmData, 0, dmData.Length);
				xmlWriter.WriteEndElement();
				xmlWriter.WriteEndElement();

				// Save the TabbedMdiManager Layout
				//
                if (this.msMdiManagerLayout != null && this.msMdiManagerLayout.Length > 0)
                {
                    xmlWriter.WriteStartElement("TabbedMdiManager");
                    xmlWriter.WriteStartElement("Binary");
                    byte[] mdiData = this.msMdiManagerLayout.ToArray();
                    xmlWriter.WriteBase64(mdiData, 0, mdiData.Length);
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();
                }

				xmlWriter.WriteEndElement();

				xmlWriter.WriteEndElement();

				xmlWriter.WriteEndDocument();
			}
			catch
			{
				// If writing to the AppStylist folder didnt work write to a different file path
				if (filePath == this.fullOptionsPath)
				{
					string newFilePath = string.Format("{0}\\{1}", Application.UserAppDataPath, OPTIONS_FILENAME);
					this.SaveAppOptions(newFilePath);
				}
			}
			finally
			{
				// Closing the writer also closes the file stream under it; the file stream is
				// closed directly only when the writer was never created.
				if (xmlWriter != null)
				{
					// End the document
					//
					xmlWriter.Flush();
					xmlWriter.Close();
				}
				else
				if (fs != null)
				{
					fs.Flush();
					fs.Close();
				}
			}
		}

		#endregion SaveAppOptions
		
		#region SaveMdiManagerLayout

		/// <summary>
		/// Replaces the held MDI layout with a fresh capture, closing the old stream first. The new
		/// stream is left positioned at its end, which ToArray does not mind.
		/// </summary>
		private void SaveMdiManagerLayout()
		{
			if (this.msMdiManagerLayout != null)
				this.msMdiManagerLayout.Close();

			this.msMdiManagerLayout = new MemoryStream();
			this.ultraTabbedMdiManager1.SaveAsBinary(this.msMdiManagerLayout);
		}

		#endregion SaveMdiManagerLayout

		#region LoadMdiManagerLayout

		/// <summary>
		/// Loads the tab layout at most once per session. A reset made before any library was
		/// loaded is carried out now instead of loading the saved layout; otherwise a saved layout
		/// is loaded, and with no saved layout the canvases are simply shown. Every path ends with
		/// the canvas menu tools enabled.
		/// </summary>
		private void LoadMdiManagerLayout()
		{
			if (this.haveLoadedMdiLayout)
				return;
			
			// If the Reset was performed before the canvases
			// were loaded, clear the state objects to bring back the defaults
			// before loading them.
			//
			if (this.haveResetLayoutsBeforeCanvasLoad)
			{
				// Resetting and showing here replaces the saved layout, matching the defaults
				// chosen in OptionsDialog_ResetLayout.
				this.ResetCanvasLayouts();
				this.ShowCanvases();
				this.haveResetLayoutsBeforeCanvasLoad = false;
				this.haveLoadedMdiLayout = true;
				this.ToggleCanvasTools(true);
				return;
			}
				
			if (this.msMdiManagerLayout != null)
			{
				// Makes OnMdiChildActivate ignore the burst of activations the load causes.
				this.isLoadingMdiLayout = true;
				
                #region Try..Catch..Finally
		
                try
				{
					// Hiding the start page during the load and showing it afterwards leaves it as
					// the active tab.
					this.HomeCanvasForm.Hide();
					this.ultraTabbedMdiManager1.LoadFromBinary(this.msMdiManagerLayout);
					this.HomeCanvasForm.Show();

					this.HomeCanvasForm.Activate();
					this.haveLoadedCanvases = true;
					// Set here because ShowCanvases, which normally sets these, is bypassed on a
					// successful load.
					CanvasBase.CanLoadUserControls = true;
				}
				catch
				{
					// If the saved layout cannot be loaded, every canvas is shown in its default
					// place instead.
					this.ShowCanvases();
				}
				finally
				{
					this.msMdiManagerLayout.Close();
				
					this.isLoadingMdiLayout = false;
					// Set in finally so a failed load is not tried again.
					this.haveLoadedMdiLayout = true;
				}	
				#endregion
			}
			else
				this.ShowCanvases();

			// Turn on the canvas tools
			this.ToggleCanvasTools(true);
		}
	

		#endregion LoadMdiManagerLayout

		#region LocalizeStrings

		/// <summary>
		/// Replaces menu captions, pane titles and the toolbar panel texts with resource strings
		/// looked up by tool or pane key. Pane and canvas Tag values hold the navigator
		/// descriptions read by InitializeNavigatorItemDescription. Setting the canvas Tags creates
		/// any canvas not created yet.
		/// </summary>
		private void LocalizeStrings()
		{
			// Update toolbar buttons and button text
			//
			this.chkAutoRefresh.Text = SR.GetString("Application_AutoRefresh_Button");
			this.btnOptions.Text = SR.GetString("Application_CanvasOptions_Button");
			this.lblPreviewCanvas.Text = SR.GetString("Application_CanvasOptions_PreviewCanvas_Label");

			// Fix menu text.
			//
			this.ultraToolbarsManager1.Tools["File"].SharedProps.Caption = SR.GetString("MainMenu_File");
			this.ultraToolbarsManager1.Tools["View"].SharedProps.Caption = SR.GetString("MainMenu_View");
			this.ultraToolbarsManager1.Tools["Tools"].SharedProps.Caption = SR.GetString("MainMenu_Tools");
			this.ultraToolbarsManager1.Tools["Help"].SharedProps.Caption = SR.GetString("MainMenu_Help");

			this.ultraToolbarsManager1.Tools["New"].SharedProps.Caption = SR.GetString("FileMenu_New");
			this.ultraToolbarsManager1.Tools["Open"].SharedProps.Caption = SR.GetString("FileMenu_Open");
			this.ultraToolbarsManager1.Tools["Save"].SharedProps.Caption = SR.GetString("FileMenu_Save");
			this.ultraToolbarsManager1.Tools["Save As"].SharedProps.Caption = SR.GetString("FileMenu_SaveAs");
			this.ultraToolbarsManager1.Tools["Import Resources"].SharedProps.Caption = SR.GetString("FileMenu_ImportResources");
			this.ultraToolbarsManager1.Tools["Export Resources"].SharedProps.Caption = SR.GetString("FileMenu_ExportResources");
			this.ultraToolbarsManager1.Tools["Exit"].SharedProps.Caption = SR.GetString("FileMenu_Exit");
			this.ultraToolbarsManager1.Tools["New Style Library Wizard"].SharedProps.Caption = SR.GetString("FileMenu_NewStyleLibraryWizard");
			

			this.ultraToolbarsManager1.Tools["Canvas : DockManager"].SharedProps.Caption = SR.GetString("ViewMenu_DockManager_Canvas");
			this.ultraToolbarsManager1.Tools["Canvas : Editors"].SharedProps.Caption = SR.GetString("ViewMenu_Editors_Canvas");
			this.ultraToolbarsManager1.Tools["Canvas : Grid"].SharedProps.Caption = SR.GetString("ViewMenu_Grid_Canvas");
			this.ultraToolbarsManager1.Tools["Canvas : Home"].SharedProps.Caption = SR.GetString("ViewMenu_StartPage");
			this.ultraToolbarsManager1.Tools["Canvas : InboxControls"].SharedProps.Caption = SR.GetString("ViewMenu_InboxControls_Canvas");
			this.ultraToolbarsManager1.Tools["Canvas : Misc"].SharedProps.Caption = SR.GetString("ViewMenu_Misc_Canvas");
			this.ultraToolbarsManager1.Tools["Canvas : Panels"].SharedProps.Caption = SR.GetString("ViewMenu_Panels_Canvas");
			this.ultraToolbarsManager1.Tools["Canvas : Navigation"].SharedProps.Caption = SR.GetString("ViewMenu_Navigation_Canvas");
			this.ultraToolbarsManager1.Tools["Canvas : Schedule"].SharedProps.Caption = SR.GetString("ViewMenu_Schedule_Canvas");
			this.ultraToolbarsManager1.Tools["Canvas : Tabs"].SharedProps.Caption = SR.GetString("ViewMenu_Tabs_Canvas");
			this.ultraToolbarsManager1.Tools["Canvas : Toolbars"].SharedProps.Caption = SR.GetString("ViewMenu_Toolbars_Canvas");
			this.ultraToolbarsManager1.Tools["Canvas : Ribbon"].SharedProps.Caption = SR.GetString("ViewMenu_Ribbon_Canvas");
			this.ultraToolbarsManager1.Tools["Canvas : Splitters"].SharedProps.Caption = SR.GetString("ViewMenu_Splitters_Canvas");
			this.ultraToolbarsManager1.Tools["Canvas : Messages"].SharedProps.Caption = SR.GetString("ViewMenu_Messages_Canvas");
			this.ultraToolbarsManager1.Tools["Canvas : RadialMenu"].SharedProps.Caption = SR.GetString("ViewMenu_RadialMenu_Canvas");
			this.ultraToolbarsManager1.Tools["Canvas : LiveTileView"].SharedProps.Caption = SR.GetString("ViewMenu_LiveTileView_Canvas");
			this.ultraToolbarsManager1.Tools["Canvas : PivotGrid"].SharedProps.Caption = SR.GetString("ViewMenu_PivotGrid_Canvas");
			this.ultraToolbarsManager1.Tools["Canvas : Carousel"].SharedProps.Caption = SR.GetString("ViewMenu_Carousel_Canvas");
			this.ultraToolbarsManager1.Tools["Style Library Properties Pane"].SharedProps.Caption = SR.GetString("ViewMenu_StyleLibraryPropertiesPane");
			
			this.ultraToolbarsManager1.Tools["Options"].SharedProps.Caption = SR.GetString("ToolsMenu_Options");

			this.ultraToolbarsManager1.Tools["About"].SharedProps.Caption = SR.GetString("HelpMenu_About");
			this.ultraToolbarsManager1.Tools["Style Library Properties"].SharedProps.Caption = SR.GetString("FileMenu_StyleLibraryProperties");
			this.ultraToolbarsManager1.Tools["Manage ISL Generator Color Categories"].SharedProps.Caption = SR.GetString("FileMenu_ManageISLGeneratorColorCategories");
			this.ultraToolbarsManager1.Tools["Export Images"].SharedProps.Caption = SR.GetString("FileMenu_ExportImages");
			this.ultraToolbarsManager1.Tools["New Blank Style Library"].SharedProps.Caption = SR.GetString("FileMenu_NewBlankStyleLibrary");
			this.ultraToolbarsManager1.Tools["Generate Themed Style Library"].SharedProps.Caption = SR.GetString("FileMenu_NewStyleLibraryFromTemplate");

			// Fix dockmanager pane text.
			//
			DockablePaneBase pane = this.ultraDockManager1.PaneFromKey("Properties");
			
			pane.Text = SR.GetString("Application_PropertiesPane");
			pane.Tag = SR.GetString("Application_PropertiesPane_NavigatorText");

			pane = this.ultraDockManager1.PaneFromKey("Style Explorer");
			
			pane.Text = SR.GetString("Application_StyleExplorerPane");
			pane.Tag = SR.GetString("Application_StyleExplorerPane_NavigatorText");

			pane = this.ultraDockManager1.PaneFromKey("Style Library Properties");

			pane.Text = SR.GetString("Application_StyleLibraryPropertiesPane");
			pane.Tag = SR.GetString("Application_StyleLibraryPropertiesPane_NavigatorText");

			// Update Canvas Forms
			//

			this.DockManagerCanvasForm.Tag = SR.GetString("Canvases_DockManager_NavigatorText");
			this.EditorsCanvasForm.Tag = SR.GetString("Canvases_Editors_NavigatorText");
			this.WinGridCanvasForm.Tag = SR.GetString("Canvases_Grid_NavigatorText");
			this.HomeCanvasForm.Tag = SR.GetString("Canvases_Home_NavigatorText");
			this.InboxControlsCanvasForm.Tag = SR.GetString("Canvases_InboxControls_NavigatorText");
			this.MiscCanvasForm.Tag = SR.GetString("Canvases_Misc_NavigatorText");
			this.PanelsCanvasForm.Tag = SR.GetString("Canvases_Panels_NavigatorText");
			this.NavigationCanvasForm.Tag = SR.GetString("Canvases_Navigation_NavigatorText");
			this.ScheduleCanvasForm.Tag = SR.GetString("Canvases_Schedule_NavigatorText");
			this.TabsCanvasForm.Tag = SR.GetString("Canvases_Tabs_NavigatorText");
			this.ToolbarsCanvasForm.Tag = SR.GetString("Canvases_Toolbars_NavigatorText");
			this.SplittersCanvasForm.Tag = SR.GetString("Canvases_Splitters_NavigatorText");
			this.MessagesCanvasForm.Tag = SR.GetString("Canvases_Messages_NavigatorText");
			this.RadialMenuCanvasForm.Tag = SR.GetString("Canvases_RadialMenu_NavigatorText");
			this.LiveTileViewCanvasForm.Tag = SR.GetString("Canvases_LiveTileView_NavigatorText");
			this.PivotGridCanvasForm.Tag = SR.GetString("Canvases_PivotGrid_NavigatorText");
			this.CarouselCanvasForm.Tag = SR.GetString("Canvases_Carousel_NavigatorText");
		}

		#endregion LocalizeStrings

		#region ResetMiscPrintPreview

        /// <summary>
        /// Resets the print preview on the Misc Canvas if it's visible.
        /// </summary>
        private void ResetMiscPrintPreview()
        {
            // Does nothing while user controls cannot be loaded. With the Misc canvas active the
            // preview is reset at once; otherwise the flag makes VerifyActiveMdiChildState reset
            // it on the next activation.
            MiscCanvas miscCanvas = this.MiscCanvasForm as MiscCanvas;
            if (miscCanvas != null && CanvasBase.CanLoadUserControls)
            {
                if (this.ActiveMdiChild == miscCanvas)
                {
                    miscCanvas.ResetPrintPreview();
                }
                else
                {
                    this.needResetPrintPreview = true;
                }
            }
        }

		#endregion ResetMiscPrintPreview

        #region ResetCanvasLayouts

        /// <summary>
        /// Only the dock manager, grid, navigation, tabs, toolbars and ribbon canvases are reset;
        /// the others keep their current state.
        /// </summary>
        private void ResetCanvasLayouts()
        {
            DockManagerCanvas dockManagerCanvas = this.DockManagerCanvasForm as DockManagerCanvas;
            if (dockManagerCanvas != null)
            {
                dockManagerCanvas.ResetLayout();
            }

            WinGridCanvas winGridCanvas = this.WinGridCanvasForm as WinGridCanvas;
            if (winGridCanvas != null)
            {
                winGridCanvas.ResetLayout();
            }

            NavigationCanvas navigationCanvas = this.NavigationCanvasForm as NavigationCanvas;
            if (navigationCanvas != null)
            {
                navigationCanvas.ResetLayout();
            }

            TabCanvas tabCanvas = this.TabsCanvasForm as TabCanvas;
            if (tabCanvas != null)
            {
                tabCanvas.ResetLayout();
            }

            ToolbarCanvas toolbarCanvas = this.ToolbarsCanvasForm as ToolbarCanvas;
            if (toolbarCanvas != null)
            {
                toolbarCanvas.ResetLayout();
            }

            RibbonCanvas ribbonCanvas = this.RibbonCanvasForm as RibbonCanvas;
            if (ribbonCanvas != null)
            {
                ribbonCanvas.ResetLayout();
            }
        }

        #endregion ResetCanvasLayouts

        #region ShowNewStyleLibraryWizard

        /// <summary>
        /// Same folder round trip as GenerateStyleLibrary, with the library folder added: the
        /// wizard gets the remembered template, palette and library folders, and whatever it ends
        /// with is stored back even when it is cancelled.
        /// </summary>
        internal void ShowNewStyleLibraryWizard()
        {
            this.appStylistSupport.IslGeneratorTemplateFolder = this.options.IslGeneratorTemplateFolder;
            this.appStylistSupport.IslGeneratorPaletteFolder = this.options.IslGeneratorPaletteFolder;
            this.appStylistSupport.IslGeneratorLibraryFolder = this.options.IslGeneratorLibraryFolder;

            bool result = this.appStylistSupport.ShowNewStyleLibraryWizard();

            this.options.IslGeneratorTemplateFolder = this.appStylistSupport.IslGeneratorTemplateFolder;
            this.options.IslGeneratorPaletteFolder = this.appStylistSupport.IslGeneratorPaletteFolder;
            this.options.IslGeneratorLibraryFolder = this.appStylistSupport.IslGeneratorLibraryFolder;

            if (!result)
                return;


            this.HasApplicationStyleLibrary = true;

            this.LoadMdiManagerLayout();
        }

        #endregion ShowNewStyleLibraryWizard

        #region Options Directory

        /// <summary>
        /// With no registry key, the result is the Personal folder joined with a fixed relative
        /// path. With the key, its default value (or a fixed default if that value is absent) sits
        /// between the Personal folder and a fixed tail. Any exception gives null, which turns off
        /// the primary options file.
        /// </summary>
        private string GetOptionsDirectory()
        {
            try
            {
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(this.DATAPATH_REGKEY);

                if (key == null)
                    return string.Format("{0}\\{1}", Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Infragistics\\NetAdvantage for .NET\\Windows Forms\\AppStylist for Windows Forms");
                else
                    return string.Format("{0}\\{1}\\{2}", Environment.GetFolderPath(Environment.SpecialFolder.Personal), key.GetValue(string.Empty, "Infragistics\\NetAdvantage for .NET"), "Windows Forms\\AppStylist for Windows Forms");
            }
            catch
            {
                return null;
            }
        }

        #endregion Options Directory

        #region Build the Type Table

		/// <summary>
		/// Fills the type list once; the null check makes every later call a no-op.
		/// </summary>
		internal void BuildTypeTable()
		{
			if (this.typeArrayList == null)
			{
				this.typeArrayList = new ArrayList(18);

				this.typeArrayList.Add(typeof(Infragistics.Win.UltraWinDock.UltraDockManager));
				this.typeArrayList.Add(typeof(Infragistics.Win.UltraWinEditors.UltraTextEditor));
				this.typeArrayList.Add(typeof(Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar));
				this.typeArrayList.Add(typeof(Infragistics.Win.UltraWinListView.UltraListView));
				this.typeArrayList.Add(typeof(Infragistics.Win.UltraWinGrid.UltraGrid));
				this.typeArrayList.Add(typeof(Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit));
				this.typeArrayList.Add(typeof(Infragistics.Win.UltraWinProgressBar.UltraProgressBar));
				this.typeArrayList.Add(typeof(Infragistics.Win.UltraWinSchedule.UltraCalendarCombo));
				this.typeArrayList.Add(typeof(Infragistics.Win.UltraWinSpellChecker.UltraSpellChecker));
				this.typeArrayList.Add(typeof(Infragistics.Win.UltraWinTabControl.UltraTab));
				this.typeArrayList.Add(typeof(Infragistics.Win.UltraWinToolbars.UltraToolbar));
				this.typeArrayList.Add(typeof(Infragistics.Win.UltraWinTree.UltraTree));
				this.typeArrayList.Add(typeof(Infragistics.Win.UltraWinSpellChecker.UltraSpellChecker));
				this.typeArrayList.Add(typeof(Infragistics.Win.UltraWinStatusBar.UltraStatusBar));
				this.typeArrayList.Add(typeof(Infragistics.Win.Printing.UltraPrintPreviewDialog));
				this.typeArrayList.Add(typeof(Infragistics.Win.SupportDialogs.FormattedTextEditor.FontDialog));
                this.typeArrayList.Add(typeof(Infragistics.Win.UltraWinGanttView.UltraGanttView));
				this.typeArrayList.Add(typeof(Infragistics.Win.UltraWinRadialMenu.UltraRadialMenu));
				this.typeArrayList.Add(typeof(Infragistics.Win.UltraWinLiveTileView.UltraLiveTileView));
				this.typeArrayList.Add(typeof(Infragistics.Win.UltraWinPivotGrid.UltraPivotGrid));
				this.typeArrayList.Add(typeof(Infragistics.Win.UltraWinCarousel.UltraCarousel));
				this.typeArrayList.Add(typeof(Infragistics.Win.UltraWinSpreadsheet.UltraSpreadsheet));
			}
		}
	
		#endregion Build the Type Table

        #region Fields

        /// <summary>
        /// Indicates that we are styling (ourselves)
        /// </summary>
        private bool isStylingTheAppStylist = false;

        /// <summary>
        /// Owned by this class: held from LoadAppOptions or SaveMdiManagerLayout, closed before
        /// being replaced and after LoadMdiManagerLayout uses it.
        /// </summary>
        private System.IO.MemoryStream msMdiManagerLayout = null;
		/// <summary>
		/// True only while the saved tab layout is loaded; OnMdiChildActivate checks it.
		/// </summary>
		private bool isLoadingMdiLayout = false;
		/// <summary>
		/// Set once the tab layout load has been attempted, so later library opens do not load it
		/// again.
		/// </summary>
		private bool haveLoadedMdiLayout = false;

		private string fullOptionsDirectory;
		/// <summary>
		/// Options directory plus OPTIONS_FILENAME; stays null when the directory could not be
		/// found, and then it stops both primary load and save.
		/// </summary>
		private string fullOptionsPath;

        /// <summary>
        /// Filled from the toolbars manager's tool count in the Closing handler and written as the
        /// ToolCount attribute.
        /// </summary>
        private int toolbarManagerToolCount = 0;

        /* Memory stream for the default DockManager and the toolbars manager
		 * layout that we will revert back to if the options did not load
		 * properly due to some reason and managers got corrupt.
		 * */
		private MemoryStream msDefaultDockManagerLayout = null;
		/// <summary>
		/// Taken once in LoadAppOptions and rewound after each use so every reset reads the whole
		/// snapshot; both are closed in the Closed handler.
		/// </summary>
		private MemoryStream msDefaultToolbarsManagerLayout = null;

        /// <summary>
        /// Flag that indicates whether resetting the layouts was performed
        /// before the canvases were loaded.
        /// </summary>
        private bool haveResetLayoutsBeforeCanvasLoad = false;

        /// <summary>
        /// Flag that indicates whether the print preview on the Misc canvas needs to be reset.
        /// </summary>
        private bool needResetPrintPreview = false;

		#endregion Fields

        #region AppStylistDialog_Deactivate

		/// <summary>
		/// The check is posted with BeginInvoke so it runs after activation has moved and
		/// Form.ActiveForm names the newly active window.
		/// </summary>
		private void AppStylistDialog_Deactivate(object sender, EventArgs e)
		{
			System.Windows.Forms.MethodInvoker mi = new MethodInvoker(this.HideDesktopAlert);
			this.BeginInvoke(mi);
		}

        /// <summary>
        /// When no form of this application is active, the messages canvas alert is hidden. When
        /// the alert window itself took focus, its Deactivate is hooked so the same check runs
        /// again once it loses focus. Uses the field so no canvas is created here.
        /// </summary>
        private void HideDesktopAlert()
        {
            Form form = Form.ActiveForm;

            if (form == null)
            {
                MessagesCanvas mc = this.messagesCanvasForm as MessagesCanvas;

                if (mc != null && !this.Disposing)
                {
                    MethodInvoker invoker = new MethodInvoker(mc.HideDesktopAlert);

                    invoker.Invoke();
                }
            }
            else if (form is DesktopAlertWindowFormBase)
            {
                form.Deactivate += new EventHandler(this.AppStylistDialog_Deactivate);
            }
        }

        #endregion AppStylistDialog_Deactivate

        #region Window Events

        /// <summary>
        /// Reshows the desktop alert when this window comes back to the front, if the messages
        /// canvas already exists.
        /// </summary>
        private void AppStylistDialog_Activated(object sender, EventArgs e)
        {
            MessagesCanvas mc = this.messagesCanvasForm as MessagesCanvas;

            if (mc != null)
                mc.ShowDesktopAlert();
        }

        /// <summary>
        /// Minimizing hides the desktop alert and any other window state shows it again.
        /// </summary>
        private void AppStylistDialog_Resize(object sender, System.EventArgs e)
        {
            if (this.MessagesCanvasForm != null)
            {
                MessagesCanvas mc = this.messagesCanvasForm as MessagesCanvas;

                if (mc != null)
                {
                    if (WindowState == FormWindowState.Minimized)
                    {
                        mc.HideDesktopAlert();
                    }
                    else
                    {
                        mc.ShowDesktopAlert();
                    }
                }
            }
        }

        /// <summary>
        /// The toolbars customize dialog takes the style library, resolved style set and enabled
        /// state of the toolbars manager's styling role, so it looks like the menus that open it.
        /// </summary>
        private void ultraToolbarsManager1_BeforeDisplayCustomizeDialog(object sender, Infragistics.Win.UltraWinToolbars.BeforeDisplayCustomizeDialogEventArgs e)
        {
            Infragistics.Win.UltraWinToolbars.UltraToolbarsManager tm = (Infragistics.Win.UltraWinToolbars.UltraToolbarsManager)sender;
            ComponentRole role = tm.ComponentRole;

            CustomizeDialog dlg = e.CustomizerForm as CustomizeDialog;
            if (dlg != null)
            {
                dlg.StyleLibraryName = role.StyleLibraryName;
                dlg.StyleSetName = role.StyleSetNameResolved;
                dlg.UseAppStyling = role.Enabled;
            }
        }

		#endregion Window Events

        #region InitializeNavigatorItemDescription

        /// <summary>
        /// Navigator text comes from the MDI child's Tag when there is one, otherwise from the
        /// pane's Tag; LocalizeStrings fills both.
        /// </summary>
        private void ultraDockManager1_InitializeNavigatorItemDescription(object sender, InitializeNavigatorItemDescriptionEventArgs e)
        {
            if (e.MdiChild != null && e.MdiChild.Tag != null)
            {
                e.BodyText = e.MdiChild.Tag.ToString();
                return;
            }

            if (e.Pane != null && e.Pane.Tag != null)
                e.BodyText = e.Pane.Tag.ToString();
        }

		#endregion InitializeNavigatorItemDescription

        #region StyleChanged

        /// <summary>
        /// A style change flags the Misc print preview for reset only after the canvases have been
        /// loaded; before that the flag is cleared.
        /// </summary>
        private void appStylistSupport_StyleChanged(object sender, EventArgs e)
        {
            if (this.haveLoadedCanvases)
                this.needResetPrintPreview = true;
            else
                this.needResetPrintPreview = false;
        }

        #endregion StyleChanged
    }
}
