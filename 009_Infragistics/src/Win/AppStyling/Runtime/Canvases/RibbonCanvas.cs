/*
 * A canvas that hosts a ribbon user control in the main panel and a ribbon options control as its
 * options pane. LoadUserControls creates each control lazily, once, and only after the base class
 * reports success. Just before the options control is created, the toolbars manager's layout is
 * saved to an in-memory binary stream. When the options control raises ResetToolbarsLayout,
 * ResetLayout reloads that snapshot into the same manager, returning the ribbon to the saved
 * layout.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
    public class RibbonCanvas : CanvasBase
    {
        #region Member Variables

        private System.ComponentModel.Container components = null;
        private RibbonUC ribbonUC;
        private RibbonOptionsUC ribbonOptions;

        /// <summary>
        /// Binary snapshot of the ribbon layout; null until SaveToolbarsLayout first runs, and
        /// reread from the start on each reset.
        /// </summary>
        private MemoryStream msRibbonLayout;

        #endregion // Member Variables

        #region Constructor

        public RibbonCanvas()
			: base()
        {
            // This call is required by the Windows.Forms Designer.
			this.InitializeComponent();

			this.Text = SR.GetString("Canvases_Ribbon_Title");
		}

        #endregion // Constructor

        #region Implementation of Abstract Methods from CanvasBase

        /// <summary>
        /// The null checks make repeated calls add no second ribbon or options control and take no
        /// new snapshot.
        /// </summary>
        public override bool LoadUserControls()
        {
            bool isLoaded = base.LoadUserControls();
            if (isLoaded)
            {
                if (this.ribbonUC == null)
                {
                    this.ribbonUC = new RibbonUC();
                    pnlMain.Controls.Add(this.ribbonUC);

                    this.ribbonUC.Dock = DockStyle.Fill;
                }

                if (this.ribbonOptions == null)
                {
                    // The snapshot is taken after the ribbon control exists but before the options
                    // control receives its toolbars manager, so it records the layout the ribbon
                    // control was built with.
                    this.SaveToolbarsLayout();
                    
                    this.ribbonOptions = new RibbonOptionsUC();
                    this.ribbonOptions.ResetToolbarsLayout += new EventHandler(this.ribbonOptions_ResetToolbarsLayout);
                    this.ribbonOptions.ToolbarsManager = this.ribbonUC.ToolbarsManager;
                    this.OptionsControl = this.ribbonOptions;
                }
            }

            return isLoaded;
        }
        #endregion //Implementation of Abstract Methods

        #region Methods
        #region Private Methods

        /// <summary>
        /// Replaces any earlier snapshot, closing the old stream first. Exceptions are swallowed;
        /// if SaveAsBinary fails, msRibbonLayout keeps the new stream with whatever was written
        /// before the failure.
        /// </summary>
        private void SaveToolbarsLayout()
        {
            UltraToolbarsManager toolbarsManager = this.ribbonUC.ToolbarsManager;

            if (toolbarsManager == null)
                return;

            try
            {
                if (this.msRibbonLayout != null)
                {
                    this.msRibbonLayout.Close();
                }

                this.msRibbonLayout = new MemoryStream();
                toolbarsManager.SaveAsBinary(this.msRibbonLayout, false);
            }
            catch {}
        }

        /// <summary>
        /// Reloads the saved snapshot into the ribbon's toolbars manager. Nothing happens if the
        /// ribbon control or its manager is missing.
        /// </summary>
        private void LoadToolbarsLayout()
        {

            if (this.ribbonUC == null)
                return;

            UltraToolbarsManager toolbarsManager = this.ribbonUC.ToolbarsManager;

            if (toolbarsManager == null)
                return;

            // The matching EndUpdate sits in the finally block, so it also runs on the early
            // return when there is no snapshot and when loading throws.
            toolbarsManager.BeginUpdate();
            try
            {
                if (this.msRibbonLayout == null)
                    return;

                // SaveAsBinary leaves the position at the end of the stream; rewinding lets the
                // layout be read, and lets every later reset read it again.
                this.msRibbonLayout.Position = 0;
                toolbarsManager.LoadFromBinary(this.msRibbonLayout);
                
            }
            catch {}
            finally
            {
                toolbarsManager.EndUpdate();
            }
            return;
        }

        #endregion // Private Methods

        #region Public Methods

        public void ResetLayout()
        {
            this.LoadToolbarsLayout();
        }

        #endregion // Public Methods
        #endregion // Methods

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion // Dispose

        #region Component Designer generated code
        /// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RibbonCanvas));
			((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			resources.ApplyResources(this.pnlMain, "pnlMain");
			// 
			// RibbonCanvas
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "RibbonCanvas";
			((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Wired to the options control in LoadUserControls; it restores the saved snapshot through
        /// ResetLayout.
        /// </summary>
        private void ribbonOptions_ResetToolbarsLayout(object sender, EventArgs e)
        {
            this.ResetLayout();
        }
    }
}
