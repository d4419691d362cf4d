/*
 * Hosts a step-by-step upgrade window: the constructor picks a set of five navigation bitmaps by
 * UI culture, creates an UpgradeHelper, subscribes to its UpdateStateChanged event and hands it
 * the source path and type. Each state change stops the current step control's work, picks the
 * control and navigation image for the new state, and starts that control. On load, mouse-move
 * handlers are attached across the control tree so that dragging with the left button moves the
 * borderless-looking window through the Win32 calls declared at the end.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinForm;
using UIAppearance = Infragistics.Win.Appearance;
using System.Threading;

namespace Infragistics.VersionUtility.VisualStudio.UI
{
    public class PrimaryForm : System.Windows.Forms.Form
    {
        #region Fields

        #region Private

        /// <summary>
        /// Owned by the form and exposed read-only through UpgradeHelper; its state changes drive
        /// which step control is active.
        /// </summary>
        private UpgradeHelper _helper;
        /// <summary>
        /// Null when the current state maps to no step control, so the handler checks it before
        /// EndWork and BeginWork.
        /// </summary>
        private UpgradeUtilityUserControlBase _activeUserControl;
        /// <summary>
        /// Navigation strip images; _nav0 is shown for states with no step control and _nav1 to
        /// _nav4 for the later steps.
        /// </summary>
        private Bitmap _nav0;
        private Bitmap _nav1;
        private Bitmap _nav2;
        private Bitmap _nav3;
        private Bitmap _nav4;
        /// <summary>
        /// Set and cleared only by the element enter and leave handlers; read by
        /// TopDockArea_MouseMove.
        /// </summary>
        private bool isInResizeArea;

        private System.ComponentModel.IContainer components;
        private UltraPanel ultraPanel1;
        private UltraFormManager ultraFormManager1;
        private UltraFormDockArea _PrimaryForm_UltraFormManager_Dock_Area_Left;
        private UltraFormDockArea _PrimaryForm_UltraFormManager_Dock_Area_Right;
        private UltraFormDockArea _PrimaryForm_UltraFormManager_Dock_Area_Top;
        private UltraFormDockArea _PrimaryForm_UltraFormManager_Dock_Area_Bottom;
        private UltraPictureBox navigationPictureBox;
        private AnalyzeControl analyzeControl1;
        private AnalysisCompleteControl analysisCompleteControl1;
        private AnalyzeErrorControl analyzeErrorControl1;
        private UpgradingControl upgradingControl1;
        private SuccessControl successControl1;
        private FailureControl failureControl1;
        private UltraPanel ultraPanelCloseButton;
        private UltraButton ultraButton1;
        private UltraButton ultraButtonClose;
        private System.Windows.Forms.PictureBox pictureBox2;
        private UltraLabel ultraLabelMainTitle;
        private UltraPictureBox ultraPictureBox1;

        #endregion	// Private

        #region Public

        #endregion	// Public

        #endregion	// Fields

        #region Methods

        #region Constructor

        /// <summary>
        /// InitializeComponent must run first, since the event handler and Form_Load use the
        /// controls it creates.
        /// </summary>
        public PrimaryForm(string sourcePath, SourceType sourceType)
        {
            
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // The culture name is lowered, so "en-US" and "EN-us" both match; for any other
            // culture neither branch runs and the _nav fields keep their default.
            if (Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "en-us")
            {
                _nav0 = Infragistics.VersionUtility.VisualStudio.UI.strings.navB0;
                _nav1 = Infragistics.VersionUtility.VisualStudio.UI.strings.navB1;
                _nav2 = Infragistics.VersionUtility.VisualStudio.UI.strings.navB2;
                _nav3 = Infragistics.VersionUtility.VisualStudio.UI.strings.navB3;
                _nav4 = Infragistics.VersionUtility.VisualStudio.UI.strings.navB4;
            }
            else if(Thread.CurrentThread.CurrentUICulture.Name.ToLower() == "ja-jp")
            {
                _nav0 = Infragistics.VersionUtility.VisualStudio.UI.strings.navJPB0;
                _nav1 = Infragistics.VersionUtility.VisualStudio.UI.strings.navJPB1;
                _nav2 = Infragistics.VersionUtility.VisualStudio.UI.strings.navJPB2;
                _nav3 = Infragistics.VersionUtility.VisualStudio.UI.strings.navJPB3;
                _nav4 = Infragistics.VersionUtility.VisualStudio.UI.strings.navJPB4;
            }
            

            // The handler is attached before Reset so that, should Reset raise UpdateStateChanged,
            // the form already reacts; path and type are set after Reset.
            _helper = new UpgradeHelper();
            _helper.UpdateStateChanged += new EventHandler<UpgradeStateChangedEventArgs>(UpgradeHelper_UpdateStateChanged);
            _helper.Reset(sourceType);
            this.UpgradeHelper.SourcePath = sourcePath;
            this.UpgradeHelper.SourceType = sourceType;
            this.Text = SR.GetString("VUUI_FormTitle");

        }

        #endregion	// Constructor

        #region Properties

        public UpgradeHelper UpgradeHelper
        {
            get { return _helper; }
        }

        #endregion	// Properties

        #region Base Class Overrides

        /// <summary>
        /// ultraFormManager1 was created with the components container, so disposing the container
        /// also disposes it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion	// Base Class Overrides

        #region Private Methods

         #region Event Handlers

        /// <summary>
        /// EndWork runs on the outgoing control before the switch, and BeginWork on the new one
        /// after it, so two step controls never work at once through this handler.
        /// </summary>
        private void UpgradeHelper_UpdateStateChanged(object sender, UpgradeStateChangedEventArgs e)
        {
            if (_activeUserControl != null)
            {
                _activeUserControl.EndWork();
            }


            // Success and failure of a phase share one image: analysis results use _nav2 and
            // upgrade results use _nav4, while any unlisted state clears the active control and
            // shows _nav0.
            switch (e.NewState)
            {
                case UpgradeState.Analyzing:
                    
                    this._activeUserControl = analyzeControl1;
                    this.navigationPictureBox.Appearance.ImageBackground = _nav1;
                    break;
                case UpgradeState.AnalysisSuccess:
                    
                    this._activeUserControl = analysisCompleteControl1;
                    this.navigationPictureBox.Appearance.ImageBackground = _nav2;
                    break;
                case UpgradeState.AnalyzeFail:
                    
                    this._activeUserControl = analyzeErrorControl1;
                    this.navigationPictureBox.Appearance.ImageBackground = _nav2;
                    break;
                case UpgradeState.Upgrading:
                    
                    this._activeUserControl = upgradingControl1;
                    this.navigationPictureBox.Appearance.ImageBackground = _nav3;
                    break;
                case UpgradeState.UpgradeSuccess:
                    
                    this._activeUserControl = successControl1;
                    this.navigationPictureBox.Appearance.ImageBackground = _nav4;
                    break;
                case UpgradeState.UpgradeFail:
                    
                    this._activeUserControl = failureControl1;
                    this.navigationPictureBox.Appearance.ImageBackground = _nav4;
                    break;
                    
                    
                default:
                    this._activeUserControl = null;
                    this.navigationPictureBox.Appearance.ImageBackground = _nav0;
                    break;

                   
            }

            if (_activeUserControl != null)
            {
                _activeUserControl.BeginWork();
            }
        }

        /// <summary>
        /// The dock areas are hooked by hand because the recursive walk skips UltraFormDockArea;
        /// the top area gets TopDockArea_MouseMove instead of Form_MouseMove.
        /// </summary>
        protected void Form_Load(object sender, System.EventArgs e)
		{
			// attach mousemove event for every control on the form to make the dialog movable.
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
			

			foreach (System.Windows.Forms.Control c in this.Controls)
				HandleMouseMoveRecursive( c );

			this._PrimaryForm_UltraFormManager_Dock_Area_Bottom.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
			this._PrimaryForm_UltraFormManager_Dock_Area_Left.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
			this._PrimaryForm_UltraFormManager_Dock_Area_Right.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_MouseMove);
			this._PrimaryForm_UltraFormManager_Dock_Area_Top.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TopDockArea_MouseMove);
		}
		
		/// <summary>
		/// Type checks are exact: only UltraPanel itself, TableLayoutPanel itself, or a type whose
		/// immediate base is UserControl are recursed into; a class derived further down falls to
		/// the name-based branch. For example, an UltraLabel gets the drag handler while an
		/// UltraButton or a type named with "Grid" is left alone, so it keeps its own mouse
		/// behaviour.
		/// </summary>
		private void HandleMouseMoveRecursive ( System.Windows.Forms.Control control )
		{
			Type controlType = control.GetType( );
			if ( controlType == typeof ( UltraPanel ) )
			{
				UltraPanel p = control as UltraPanel;
				if ( p != null )
				{
					// UltraPanel raises mouse moves for its client area through MouseMoveClient,
					// and its children live in ClientArea.Controls rather than Controls.
					p.MouseMoveClient += new System.Windows.Forms.MouseEventHandler( this.Form_MouseMove );

					foreach ( System.Windows.Forms.Control sc in p.ClientArea.Controls )
						HandleMouseMoveRecursive( sc );
				}
			}
			else if ( controlType.BaseType == typeof ( System.Windows.Forms.UserControl ) )
			{
				System.Windows.Forms.UserControl ctrl = control as System.Windows.Forms.UserControl;
				ctrl.MouseMove += new System.Windows.Forms.MouseEventHandler( this.Form_MouseMove );

				foreach ( System.Windows.Forms.Control sc in ctrl.Controls )
					HandleMouseMoveRecursive( sc );
			}
			else if ( controlType == typeof ( System.Windows.Forms.TableLayoutPanel ) )
			{
				System.Windows.Forms.TableLayoutPanel ctrl = control as System.Windows.Forms.TableLayoutPanel;
				ctrl.MouseMove += new System.Windows.Forms.MouseEventHandler( this.Form_MouseMove );

				foreach ( System.Windows.Forms.Control sc in ctrl.Controls )
					HandleMouseMoveRecursive( sc );
			}
			else if ( !controlType.Name.Contains( "Button" ) && !controlType.Name.Contains( "Editor" ) &&
                !controlType.Name.Contains( "Combo" ) && !controlType.Name.Contains( "Tree" ) )
			{
                if ( controlType.Name.Contains( "Grid" ) )
                    return;

                if ( controlType == typeof ( UltraFormDockArea ) )
                    return;
               
				control.MouseMove += new System.Windows.Forms.MouseEventHandler( this.Form_MouseMove );
			}
		}

        protected void Form_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The Hand cursor check lets items that show a hand cursor keep their clicks instead
            // of starting a drag.
            if (e.Button == System.Windows.Forms.MouseButtons.Left && System.Windows.Forms.Cursor.Current != System.Windows.Forms.Cursors.Hand)
            {
                // Capture is released first so that the message sent next reaches the window
                // itself and starts the drag described by the P/Invoke comment.
                ReleaseCapture();
                SendMessage(this.Handle, 0xA1, 0x2, 0);
            }
        }

        protected void TopDockArea_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Drags from the top area only while the pointer is over a resize element, as recorded
            // by the enter and leave handlers.
            if (isInResizeArea && e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, 0xA1, 0x2, 0);
            }
        }

        /// <summary>
        /// The type test is exact, so a subclass of UltraFormDockAreaResizeUIElement does not set
        /// the flag; any exception is swallowed and leaves the flag unchanged.
        /// </summary>
        protected void ultraFormManagerBase_MouseEnterElement(object sender, Infragistics.Win.UIElementEventArgs e)
        {
            try
            {
                if (e.Element.GetType() == typeof(UltraFormDockAreaResizeUIElement))
                {
                    isInResizeArea = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Mirror of the enter handler: clears the flag under the same exact type test, again
        /// ignoring exceptions.
        /// </summary>
        private void ultraFormManagerBase_MouseLeaveElement(object sender, Infragistics.Win.UIElementEventArgs e)
        {
            try
            {
                if (e.Element.GetType() == typeof(UltraFormDockAreaResizeUIElement))
                {
                    isInResizeArea = false;
                }
            }
            catch
            {
            }
        }

        private void ultraButtonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion	// Event Handlers

        
        #endregion	// Private Methods

        #region Public Methods
        #endregion	// Public Methods

        #region Windows Form Designer generated code

        /// <summary>
        /// Layout is suspended while children are built and resumed at the end; sizes, positions
        /// and text come from the PrimaryForm resources, so localized resources can change them.
        /// All six step controls are added to the form at once, the close button's Click and the
        /// form's Load are wired here, and the form manager draws a rounded fixed frame.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            UIAppearance appearance1 = new UIAppearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrimaryForm));
            UIAppearance appearance2 = new UIAppearance();
            UIAppearance appearance3 = new UIAppearance();
            UIAppearance appearance4 = new UIAppearance();
            UIAppearance appearance5 = new UIAppearance();
            UIAppearance appearance6 = new UIAppearance();
            UIAppearance appearance7 = new UIAppearance();
            UIAppearance appearance8 = new UIAppearance();
            UIAppearance appearance9 = new UIAppearance();
            UIAppearance appearance10 = new UIAppearance();
            UIAppearance appearance11 = new UIAppearance();
            UIAppearance appearance12 = new UIAppearance();
            UIAppearance appearance13 = new UIAppearance();
            UIAppearance appearance14 = new UIAppearance();
            UIAppearance appearance15 = new UIAppearance();
            UIAppearance appearance16 = new UIAppearance();
            this.ultraPanel1 = new UltraPanel();
            this.ultraLabelMainTitle = new UltraLabel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.ultraPanelCloseButton = new UltraPanel();
            this.ultraButton1 = new UltraButton();
            this.ultraButtonClose = new UltraButton();
            this.ultraFormManager1 = new UltraFormManager(this.components);
            this._PrimaryForm_UltraFormManager_Dock_Area_Left = new UltraFormDockArea();
            this._PrimaryForm_UltraFormManager_Dock_Area_Right = new UltraFormDockArea();
            this._PrimaryForm_UltraFormManager_Dock_Area_Top = new UltraFormDockArea();
            this._PrimaryForm_UltraFormManager_Dock_Area_Bottom = new UltraFormDockArea();
            this.navigationPictureBox = new UltraPictureBox();
            this.ultraPictureBox1 = new UltraPictureBox();
            this.analysisCompleteControl1 = new AnalysisCompleteControl();
            this.successControl1 = new SuccessControl();
            this.upgradingControl1 = new UpgradingControl();
            this.analyzeErrorControl1 = new AnalyzeErrorControl();
            this.analyzeControl1 = new AnalyzeControl();
            this.failureControl1 = new FailureControl();
            this.ultraPanel1.ClientArea.SuspendLayout();
            this.ultraPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.ultraPanelCloseButton.ClientArea.SuspendLayout();
            this.ultraPanelCloseButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraFormManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraPanel1
            // 
            appearance1.BackColor = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance1.FontData.Name = resources.GetString("resource.Name");
            appearance1.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints")));
            appearance1.ForeColor = System.Drawing.Color.White;
            appearance1.ImageBackground = global::Infragistics.VersionUtility.VisualStudio.UI.strings.Caption;
            this.ultraPanel1.Appearance = appearance1;
            // 
            // ultraPanel1.ClientArea
            // 
            this.ultraPanel1.ClientArea.Controls.Add(this.ultraLabelMainTitle);
            this.ultraPanel1.ClientArea.Controls.Add(this.pictureBox2);
            this.ultraPanel1.ClientArea.Controls.Add(this.ultraPanelCloseButton);
            resources.ApplyResources(this.ultraPanel1, "ultraPanel1");
            this.ultraPanel1.Name = "ultraPanel1";
            // 
            // ultraLabelMainTitle
            // 
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.BackColor2 = System.Drawing.Color.Transparent;
            appearance2.ForeColor = System.Drawing.Color.White;
            this.ultraLabelMainTitle.Appearance = appearance2;
            resources.ApplyResources(this.ultraLabelMainTitle, "ultraLabelMainTitle");
            this.ultraLabelMainTitle.Name = "ultraLabelMainTitle";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Infragistics.VersionUtility.VisualStudio.UI.strings.IGLogo;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.InitialImage = global::Infragistics.VersionUtility.VisualStudio.UI.strings.IGLogo;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // ultraPanelCloseButton
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            appearance3.BackColor2 = System.Drawing.Color.Transparent;
            this.ultraPanelCloseButton.Appearance = appearance3;
            // 
            // ultraPanelCloseButton.ClientArea
            // 
            this.ultraPanelCloseButton.ClientArea.Controls.Add(this.ultraButton1);
            this.ultraPanelCloseButton.ClientArea.Controls.Add(this.ultraButtonClose);
            resources.ApplyResources(this.ultraPanelCloseButton, "ultraPanelCloseButton");
            this.ultraPanelCloseButton.Name = "ultraPanelCloseButton";
            // 
            // ultraButton1
            // 
            appearance4.BackColor = System.Drawing.Color.Transparent;
            appearance4.BackColor2 = System.Drawing.Color.Transparent;
            appearance4.BorderColor = System.Drawing.Color.Transparent;
            appearance4.FontData.Name = resources.GetString("resource.Name1");
            appearance4.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints1")));
            appearance4.ForeColor = System.Drawing.Color.White;
            appearance4.ImageHAlign = Infragistics.Win.HAlign.Right;
            appearance4.ImageVAlign = Infragistics.Win.VAlign.Top;
            resources.ApplyResources(appearance4, "appearance4");
            this.ultraButton1.Appearance = appearance4;
            this.ultraButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            resources.ApplyResources(this.ultraButton1, "ultraButton1");
            appearance5.BackColor = System.Drawing.Color.Transparent;
            appearance5.BorderColor = System.Drawing.Color.Transparent;
            this.ultraButton1.HotTrackAppearance = appearance5;
            this.ultraButton1.ImageSize = new System.Drawing.Size(12, 13);
            this.ultraButton1.Name = "ultraButton1";
            this.ultraButton1.Padding = new System.Drawing.Size(5, 5);
            appearance6.BackColor = System.Drawing.Color.Transparent;
            appearance6.BorderColor = System.Drawing.Color.Transparent;
            this.ultraButton1.PressedAppearance = appearance6;
            this.ultraButton1.ShowFocusRect = false;
            this.ultraButton1.ShowOutline = false;
            this.ultraButton1.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButton1.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButton1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // ultraButtonClose
            // 
            appearance7.BackColor = System.Drawing.Color.Transparent;
            appearance7.BackColor2 = System.Drawing.Color.Transparent;
            appearance7.BorderColor = System.Drawing.Color.Transparent;
            appearance7.FontData.Name = resources.GetString("resource.Name2");
            appearance7.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints2")));
            appearance7.ForeColor = System.Drawing.Color.White;
            appearance7.Image = global::Infragistics.VersionUtility.VisualStudio.UI.strings.close_norm;
            appearance7.ImageHAlign = Infragistics.Win.HAlign.Right;
            appearance7.ImageVAlign = Infragistics.Win.VAlign.Top;
            resources.ApplyResources(appearance7, "appearance7");
            this.ultraButtonClose.Appearance = appearance7;
            this.ultraButtonClose.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            resources.ApplyResources(this.ultraButtonClose, "ultraButtonClose");
            appearance8.BackColor = System.Drawing.Color.Transparent;
            appearance8.BorderColor = System.Drawing.Color.Transparent;
            appearance8.Image = global::Infragistics.VersionUtility.VisualStudio.UI.strings.close_up;
            this.ultraButtonClose.HotTrackAppearance = appearance8;
            this.ultraButtonClose.ImageSize = new System.Drawing.Size(12, 13);
            this.ultraButtonClose.Name = "ultraButtonClose";
            this.ultraButtonClose.Padding = new System.Drawing.Size(5, 5);
            appearance9.BackColor = System.Drawing.Color.Transparent;
            appearance9.BorderColor = System.Drawing.Color.Transparent;
            appearance9.Image = global::Infragistics.VersionUtility.VisualStudio.UI.strings.close_up;
            this.ultraButtonClose.PressedAppearance = appearance9;
            this.ultraButtonClose.ShowFocusRect = false;
            this.ultraButtonClose.ShowOutline = false;
            this.ultraButtonClose.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButtonClose.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            this.ultraButtonClose.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this.ultraButtonClose.Click += new System.EventHandler(this.ultraButtonClose_Click);
            // 
            // ultraFormManager1
            // 
            this.ultraFormManager1.Form = this;
            appearance10.BackColor = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance10.BackColor2 = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance10.BorderColor = System.Drawing.Color.White;
            appearance10.BorderColor2 = System.Drawing.Color.White;
            appearance10.BorderColor3DBase = System.Drawing.Color.White;
            appearance10.FontData.Name = resources.GetString("resource.Name3");
            appearance10.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints3")));
            appearance10.ForeColor = System.Drawing.Color.White;
            this.ultraFormManager1.FormStyleSettings.CaptionAreaActiveAppearance = appearance10;
            appearance11.BackColor = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance11.BackColor2 = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance11.BorderColor = System.Drawing.Color.White;
            appearance11.BorderColor2 = System.Drawing.Color.White;
            appearance11.BorderColor3DBase = System.Drawing.Color.White;
            appearance11.FontData.Name = resources.GetString("resource.Name4");
            appearance11.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints4")));
            appearance11.ForeColor = System.Drawing.Color.White;
            this.ultraFormManager1.FormStyleSettings.CaptionAreaAppearance = appearance11;
            appearance12.BackColor = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance12.BackColor2 = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance12.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;
            appearance12.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance12.BorderColor = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance12.BorderColor2 = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance12.Image = global::Infragistics.VersionUtility.VisualStudio.UI.strings.close_norm;
            this.ultraFormManager1.FormStyleSettings.CaptionButtonsAppearances.CloseButtonAppearances.Appearance = appearance12;
            appearance13.BackColor = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance13.BackColor2 = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance13.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;
            appearance13.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance13.BorderColor = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance13.BorderColor2 = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance13.Image = global::Infragistics.VersionUtility.VisualStudio.UI.strings.close_up;
            this.ultraFormManager1.FormStyleSettings.CaptionButtonsAppearances.CloseButtonAppearances.HotTrackAppearance = appearance13;
            appearance14.BackColor = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance14.BackColor2 = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.None;
            appearance14.BackHatchStyle = Infragistics.Win.BackHatchStyle.None;
            appearance14.BorderAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance14.BorderColor = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance14.BorderColor2 = System.Drawing.Color.FromArgb(52, 52, 52);
            appearance14.Image = global::Infragistics.VersionUtility.VisualStudio.UI.strings.close_up;
            this.ultraFormManager1.FormStyleSettings.CaptionButtonsAppearances.CloseButtonAppearances.PressedAppearance = appearance14;
            appearance15.BackColor = System.Drawing.Color.White;
            appearance15.BorderColor = System.Drawing.Color.Black;
            appearance15.BorderColor2 = System.Drawing.Color.White;
            appearance15.BorderColor3DBase = System.Drawing.Color.White;
            this.ultraFormManager1.FormStyleSettings.FormBorderAppearance = appearance15;
            this.ultraFormManager1.FormStyleSettings.FormDisplayStyle = Infragistics.Win.UltraWinToolbars.FormDisplayStyle.RoundedFixed;
            this.ultraFormManager1.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            this.ultraFormManager1.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // _PrimaryForm_UltraFormManager_Dock_Area_Left
            // 
            this._PrimaryForm_UltraFormManager_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PrimaryForm_UltraFormManager_Dock_Area_Left.BackColor = System.Drawing.Color.White;
            this._PrimaryForm_UltraFormManager_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Left;
            this._PrimaryForm_UltraFormManager_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PrimaryForm_UltraFormManager_Dock_Area_Left.FormManager = this.ultraFormManager1;
            this._PrimaryForm_UltraFormManager_Dock_Area_Left.InitialResizeAreaExtent = 8;
            resources.ApplyResources(this._PrimaryForm_UltraFormManager_Dock_Area_Left, "_PrimaryForm_UltraFormManager_Dock_Area_Left");
            this._PrimaryForm_UltraFormManager_Dock_Area_Left.Name = "_PrimaryForm_UltraFormManager_Dock_Area_Left";
            // 
            // _PrimaryForm_UltraFormManager_Dock_Area_Right
            // 
            this._PrimaryForm_UltraFormManager_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PrimaryForm_UltraFormManager_Dock_Area_Right.BackColor = System.Drawing.Color.White;
            this._PrimaryForm_UltraFormManager_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Right;
            this._PrimaryForm_UltraFormManager_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PrimaryForm_UltraFormManager_Dock_Area_Right.FormManager = this.ultraFormManager1;
            this._PrimaryForm_UltraFormManager_Dock_Area_Right.InitialResizeAreaExtent = 8;
            resources.ApplyResources(this._PrimaryForm_UltraFormManager_Dock_Area_Right, "_PrimaryForm_UltraFormManager_Dock_Area_Right");
            this._PrimaryForm_UltraFormManager_Dock_Area_Right.Name = "_PrimaryForm_UltraFormManager_Dock_Area_Right";
            // 
            // _PrimaryForm_UltraFormManager_Dock_Area_Top
            // 
            this._PrimaryForm_UltraFormManager_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PrimaryForm_UltraFormManager_Dock_Area_Top.BackColor = System.Drawing.Color.White;
            this._PrimaryForm_UltraFormManager_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Top;
            this._PrimaryForm_UltraFormManager_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PrimaryForm_UltraFormManager_Dock_Area_Top.FormManager = this.ultraFormManager1;
            resources.ApplyResources(this._PrimaryForm_UltraFormManager_Dock_Area_Top, "_PrimaryForm_UltraFormManager_Dock_Area_Top");
            this._PrimaryForm_UltraFormManager_Dock_Area_Top.Name = "_PrimaryForm_UltraFormManager_Dock_Area_Top";
            // 
            // _PrimaryForm_UltraFormManager_Dock_Area_Bottom
            // 
            this._PrimaryForm_UltraFormManager_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._PrimaryForm_UltraFormManager_Dock_Area_Bottom.BackColor = System.Drawing.Color.White;
            this._PrimaryForm_UltraFormManager_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinForm.DockedPosition.Bottom;
            this._PrimaryForm_UltraFormManager_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._PrimaryForm_UltraFormManager_Dock_Area_Bottom.FormManager = this.ultraFormManager1;
            this._PrimaryForm_UltraFormManager_Dock_Area_Bottom.InitialResizeAreaExtent = 8;
            resources.ApplyResources(this._PrimaryForm_UltraFormManager_Dock_Area_Bottom, "_PrimaryForm_UltraFormManager_Dock_Area_Bottom");
            this._PrimaryForm_UltraFormManager_Dock_Area_Bottom.Name = "_PrimaryForm_UltraFormManager_Dock_Area_Bottom";
            // 
            // navigationPictureBox
            // 
            resources.ApplyResources(this.navigationPictureBox, "navigationPictureBox");
            appearance16.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
            appearance16.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance16.ImageVAlign = Infragistics.Win.VAlign.Middle;
            this.navigationPictureBox.Appearance = appearance16;
            this.navigationPictureBox.BorderShadowColor = System.Drawing.Color.Empty;
            this.navigationPictureBox.BorderShadowDepth = ((byte)(0));
            this.navigationPictureBox.Name = "navigationPictureBox";
            this.navigationPictureBox.ScaleImage = Infragistics.Win.ScaleImage.Never;
            // 
            // ultraPictureBox1
            // 
            this.ultraPictureBox1.BorderShadowColor = System.Drawing.Color.Empty;
            this.ultraPictureBox1.Image = resources.GetObject("ultraPictureBox1.Image");
            resources.ApplyResources(this.ultraPictureBox1, "ultraPictureBox1");
            this.ultraPictureBox1.Name = "ultraPictureBox1";
            this.ultraPictureBox1.ScaleImage = Infragistics.Win.ScaleImage.Never;
            // 
            // analysisCompleteControl1
            // 
            resources.ApplyResources(this.analysisCompleteControl1, "analysisCompleteControl1");
            this.analysisCompleteControl1.BackColor = System.Drawing.Color.White;
            this.analysisCompleteControl1.Name = "analysisCompleteControl1";
            // 
            // successControl1
            // 
            this.successControl1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.successControl1, "successControl1");
            this.successControl1.Name = "successControl1";
            // 
            // upgradingControl1
            // 
            this.upgradingControl1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.upgradingControl1, "upgradingControl1");
            this.upgradingControl1.Name = "upgradingControl1";
            // 
            // analyzeErrorControl1
            // 
            resources.ApplyResources(this.analyzeErrorControl1, "analyzeErrorControl1");
            this.analyzeErrorControl1.BackColor = System.Drawing.Color.White;
            this.analyzeErrorControl1.Name = "analyzeErrorControl1";
            // 
            // analyzeControl1
            // 
            resources.ApplyResources(this.analyzeControl1, "analyzeControl1");
            this.analyzeControl1.BackColor = System.Drawing.Color.White;
            this.analyzeControl1.Name = "analyzeControl1";
            // 
            // failureControl1
            // 
            resources.ApplyResources(this.failureControl1, "failureControl1");
            this.failureControl1.BackColor = System.Drawing.Color.White;
            this.failureControl1.Name = "failureControl1";
            // 
            // PrimaryForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.analysisCompleteControl1);
            this.Controls.Add(this.successControl1);
            this.Controls.Add(this.upgradingControl1);
            this.Controls.Add(this.analyzeErrorControl1);
            this.Controls.Add(this.analyzeControl1);
            this.Controls.Add(this.failureControl1);
            this.Controls.Add(this.navigationPictureBox);
            this.Controls.Add(this.ultraPanel1);
            this.Controls.Add(this.ultraPictureBox1);
            this.Controls.Add(this._PrimaryForm_UltraFormManager_Dock_Area_Left);
            this.Controls.Add(this._PrimaryForm_UltraFormManager_Dock_Area_Right);
            this.Controls.Add(this._PrimaryForm_UltraFormManager_Dock_Area_Top);
            this.Controls.Add(this._PrimaryForm_UltraFormManager_Dock_Area_Bottom);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrimaryForm";
            this.Load += new System.EventHandler(this.Form_Load);
            this.ultraPanel1.ClientArea.ResumeLayout(false);
            this.ultraPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ultraPanelCloseButton.ClientArea.ResumeLayout(false);
            this.ultraPanelCloseButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraFormManager1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion	// Windows Form Designer generated code

        #region P/Invoke methods

        // These are the Win32 methods this application uses to let the window be dragged by its surface.
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        public static extern bool ReleaseCapture();
        /// <summary>
        /// The return value is ignored by both drag handlers.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        #endregion	// P/Invoke methods

        #endregion	// Methods
    }
    }
