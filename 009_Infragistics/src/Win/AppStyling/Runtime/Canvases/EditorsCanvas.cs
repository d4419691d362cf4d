/*
 * Shows a preview grid of sample data next to an editor options control on a canvas. On Load it
 * builds a table from DummyDataCreator plus two filled columns and binds it to the grid. The
 * grid's InitializeLayout handler then makes the grid read-only, hides the Key column, orders the
 * columns and selects the first row. LoadUserControls creates the EditorsUC once, hands it the
 * grid and docks it into panel1. The spell-check members forward to that control only after it
 * exists.
 */
namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Shared;
using System.Data;

    #region EditorsCanvas

    /// <summary>
	/// Canvas that previews the editors in a grid.
	/// </summary>
    public class EditorsCanvas : CanvasBase
	{
        #region Members
        UltraGrid ultraGrid1;
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Rebuilt by BuildDataSet on each Load and used as the grid's data source.
        /// </summary>
        DataTable dtSource = null;
        /// <summary>
        /// Column types handed to DummyDataCreator. InitializeLayout looks up columns such as
        /// "Decimal 2" and "Color 1" by name, and those names must exist in the resulting table.
        /// </summary>
        System.Type[] columnTypes = new System.Type[]{ typeof(string), typeof(decimal), typeof(System.Drawing.Color), 
                                  typeof(decimal), typeof(System.DateTime), typeof(double)};
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Created by LoadUserControls and null until then, which is why the spell-check members
        /// test for null.
        /// </summary>
        EditorsUC editorsUC;
        #endregion

        #region Public Methods
        #region CloseSpellCheckDialog
        /// <summary>
        /// Closes the spell check dialog.
        /// </summary>
        public void CloseSpellCheckDialog()
        {
            // Without the editor control there is no dialog to close, so the call does nothing.
            if (this.editorsUC != null)
                this.editorsUC.CloseSpellCheckDialog();
        }
        #endregion
        #endregion

        #region Private Methods
        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public EditorsCanvas()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			this.Text = SR.GetString( "Canvases_Editors_Title" );
      
		}
        #endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region InitializeComponent
        /// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditorsCanvas));
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.ultraGrid1);
            this.pnlMain.Controls.Add(this.panel1);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            // 
            // ultraGrid1
            // 
            resources.ApplyResources(this.ultraGrid1, "ultraGrid1");
            this.ultraGrid1.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGrid1.DisplayLayout.MaxRowScrollRegions = 1;
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // EditorsCanvas
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "EditorsCanvas";
            this.Load += new System.EventHandler(this.EditorsCanvas_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            this.ResumeLayout(false);

		}
        #endregion

        #region Build Data Set
        /// <summary>
        /// Builds the dataset.
        /// </summary>
        private void BuildDataSet()
        {
            this.dtSource = DummyDataCreator.GetData(10, this.columnTypes);

            // These two columns are added after the generated ones and filled row by row below.
            this.dtSource.Columns.Add("Int32 1", typeof(Int32));

            this.dtSource.Columns.Add("Font Name", typeof(string));
            for (int i = 0; i < this.dtSource.Rows.Count; i++)
            {
                // Values step by 11111 and wrap below 100000. Row 0 gets 11111, row 8 gets 99999,
                // and row 9 gets 111110 % 100000 = 11110.
                this.dtSource.Rows[i]["Int32 1"] = (i + 1) * 11111 % 100000;
                // Even rows get Arial and odd rows get Verdana.
                this.dtSource.Rows[i]["Font Name"] = (i % 2) == 0 ? "Arial" : "Verdana";
            }
        }
        #endregion

        #region LoadUserControls
        /// <summary>
        /// Loads the editor options user control into the canvas.
        /// </summary>
        public override bool LoadUserControls()
        {
            // When the base refuses, nothing is created and false is passed on.
            if (base.LoadUserControls() == true)
            {
                // Later calls reuse the existing control and still return true.
                if (this.editorsUC == null)
                {
                    this.editorsUC = new Infragistics.Win.AppStyling.Runtime.Canvases.EditorsUC();

                    // With the canvas's BindingContext, any data source that the control and the
                    // grid share maps to one CurrencyManager, so their current positions stay in
                    // step.
                    this.editorsUC.BindingContext = this.BindingContext;
                    this.editorsUC.Grid = this.ultraGrid1;
                    this.panel1.Controls.Add(this.editorsUC);
                    // Fills panel1 beside the grid.
                    this.editorsUC.Dock = DockStyle.Fill;
                }
                
                return true;
            }

            return false;
        }
        #endregion LoadUserControls

        #region EditorsCanvas_Load
        private void EditorsCanvas_Load(object sender, System.EventArgs e)
        {
            // The table is rebuilt before binding, so the grid always gets fresh sample data.
            this.BuildDataSet();

            // The grid binds through the same BindingContext that is given to the editor control.
            this.ultraGrid1.BindingContext = this.BindingContext;                      
            this.ultraGrid1.DataSource = this.dtSource;
            
        }
        #endregion

        #region ultraGrid1_InitializeLayout
        /// <summary>
        /// Runs when the grid lays out its bound data. It relies on the named columns and at least
        /// one row being present.
        /// </summary>
        private void ultraGrid1_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {

            // Update mode should never be "allowed" in the grid in the smartui stylist.
            // This is due to the fact that the database connectivity is *not* there
            // and as a result transactions will consistently fail upon saving
            // updated data to the database.
            e.Layout.Override.AllowUpdate = DefaultableBoolean.False;
            // Clicking a cell selects its whole row, and no row selector column is shown.
            e.Layout.Override.CellClickAction = CellClickAction.RowSelect;
            e.Layout.Override.RowSelectors = DefaultableBoolean.False;

            Infragistics.Win.UltraWinGrid.ColumnsCollection cols = this.ultraGrid1.DisplayLayout.Bands[0].Columns;

            cols["Key"].Hidden = true;

            // Visible positions 0 through 7 put the added integer column first and the font names
            // between the second decimal and the date.
            cols["Int32 1"].Header.VisiblePosition = 0;
            cols["String 1"].Header.VisiblePosition = 1;
            cols["Decimal 1"].Header.VisiblePosition = 2;
            cols["Color 1"].Header.VisiblePosition = 3;
            cols["Decimal 2"].Header.VisiblePosition = 4;
            cols["Font Name"].Header.VisiblePosition = 5;
            cols["DateTime 1"].Header.VisiblePosition = 6;
            cols["Double 1"].Header.VisiblePosition = 7;

            // Initially select the first row
            this.ultraGrid1.Rows[0].Selected = true;
        }

        #endregion

        #region SpellCheckDialogVisible
        /// <summary>
        /// Returns or sets whether the spell check dialog is visible.
        /// </summary>
        public bool SpellCheckDialogVisible
        {
            get
            {
                // Returns false until the editor control exists and has a window handle, whatever
                // the control itself would report.
                return this.editorsUC != null && this.editorsUC.IsHandleCreated && this.editorsUC.SpellCheckDialogVisible;
            }
            set
            {
                // Assignments made before the control has a handle are dropped rather than stored
                // for later.
                if (this.editorsUC != null && this.editorsUC.IsHandleCreated)
                {
                    this.editorsUC.SpellCheckDialogVisible = value;
                }
            }
        }
        #endregion
        #endregion
    }
    #endregion
}
