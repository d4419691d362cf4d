/*
 * Shows a pivot grid beside an MDX data selector, with a splitter between them, inside an anchored
 * panel. InitializeComponent creates, docks and nests the controls and hooks the Load handler.
 * Neither control has data until the control loads. The Load handler then builds ADOMD connection
 * settings with the catalog, cube, row and column hierarchies and measures. It hands one data
 * source to both controls.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinPivotGrid;
using Infragistics.Olap;
using Infragistics.Olap.Mdx;
using Infragistics.Olap.Adomd;
using Infragistics.Win.UltraWinPivotGrid.DataSelector;

#endregion

namespace Infragistics.Win.AppStyling.Runtime.Canvases
{
    public class PivotGridCanvasUC : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private UltraPivotGrid ultraPivotGrid1;
        private MdxDataSelector mdxDataSelector1;
        private Infragistics.Win.Misc.UltraPanel ultraPanel1;
        private Infragistics.Win.Misc.UltraSplitter ultraSplitter1;

        /// <summary>
        /// Constructor
        /// </summary>
        public PivotGridCanvasUC()
        {
            // Must run first, because it creates every child control that the later code uses.
            this.InitializeComponent();

            this.LocalizeStrings();
        }

        /// <summary>
        /// LocalizeStrings
        /// </summary>
        private void LocalizeStrings()
        {
        }

        #region LiveTileViewCanvasUC_Load

        /// <summary>
        /// Runs on Load rather than in the constructor, so nothing connects to the server until the
        /// control is first shown.
        /// </summary>
        private void LiveTileViewCanvasUC_Load(object sender, EventArgs e)
        {
            AdomdInitialSettings settings = new AdomdInitialSettings();
            StringBuilder sr = new StringBuilder();
            sr.Append("provider=MSOLAP.4;");
            sr.Append("data source=http://sampledata.example/olap/msmdpump.dll;");
            sr.Append("catalog=\"Adventure Works DW Standard Edition\";");
            sr.Append("cube=\"Adventure Works\";");
            settings.ConnectionString = sr.ToString();
            settings.Catalog = "Adventure Works DW Standard Edition";
            settings.Cube = "Adventure Works";
            // These hierarchies, along with the measures below, set the grid's starting layout
            // before the user changes anything through the selector.
            settings.Rows = "[Date].[Calendar]";
            settings.Columns = "[Product].[Model Name]";
            settings.Filters = string.Empty;
            settings.Measures = "[Measures].[Reseller Sales Amount], [Measures].[Reseller Freight Cost]";

            // The same instance goes to both controls, so the selector and the grid work from one
            // shared data source object.
            AdomdDataSource source = new AdomdDataSource(settings);
            this.mdxDataSelector1.DataSource = source;
            this.ultraPivotGrid1.SetDataSource(source);
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// WinForms docks the last-added child first. The selector, added last, takes the right
        /// edge, the splitter sits next to it, and the grid fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.ultraPivotGrid1 = new Infragistics.Win.UltraWinPivotGrid.UltraPivotGrid();
            this.mdxDataSelector1 = new Infragistics.Win.UltraWinPivotGrid.DataSelector.MdxDataSelector();
            this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
            this.ultraSplitter1 = new Infragistics.Win.Misc.UltraSplitter();
            this.ultraPanel1.ClientArea.SuspendLayout();
            this.ultraPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraPivotGrid1
            // 
            this.ultraPivotGrid1.ActiveCell = null;
            this.ultraPivotGrid1.AllowDrop = true;
            this.ultraPivotGrid1.ColumnHeaderClickAction = Infragistics.Win.UltraWinPivotGrid.ColumnHeaderClickAction.SortByColumn;
            this.ultraPivotGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraPivotGrid1.FormatProvider = new System.Globalization.CultureInfo("en-US");
            this.ultraPivotGrid1.Location = new System.Drawing.Point(0, 0);
            this.ultraPivotGrid1.Name = "ultraPivotGrid1";
            this.ultraPivotGrid1.PropertyCachingEnabled = true;
            this.ultraPivotGrid1.Size = new System.Drawing.Size(410, 331);
            this.ultraPivotGrid1.TabIndex = 0;
            this.ultraPivotGrid1.Text = "ultraPivotGrid1";
            this.ultraPivotGrid1.UseServerFormat = true;
            // 
            // mdxDataSelector1
            // 
            this.mdxDataSelector1.DataSource = null;
            this.mdxDataSelector1.Dock = System.Windows.Forms.DockStyle.Right;
            this.mdxDataSelector1.Location = new System.Drawing.Point(421, 0);
            this.mdxDataSelector1.Name = "mdxDataSelector1";
            this.mdxDataSelector1.ShowDimensions = true;
            this.mdxDataSelector1.ShowMeasures = true;
            this.mdxDataSelector1.Size = new System.Drawing.Size(177, 331);
            this.mdxDataSelector1.TabIndex = 1;
            // 
            // ultraPanel1
            // 
            this.ultraPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // ultraPanel1.ClientArea
            // 
            this.ultraPanel1.ClientArea.Controls.Add(this.ultraPivotGrid1);
            this.ultraPanel1.ClientArea.Controls.Add(this.ultraSplitter1);
            this.ultraPanel1.ClientArea.Controls.Add(this.mdxDataSelector1);
            this.ultraPanel1.Location = new System.Drawing.Point(15, 15);
            this.ultraPanel1.Name = "ultraPanel1";
            this.ultraPanel1.Size = new System.Drawing.Size(598, 331);
            this.ultraPanel1.TabIndex = 2;
            // 
            // ultraSplitter1
            // 
            this.ultraSplitter1.BackColor = System.Drawing.SystemColors.Control;
            this.ultraSplitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.ultraSplitter1.Location = new System.Drawing.Point(410, 0);
            this.ultraSplitter1.Name = "ultraSplitter1";
            this.ultraSplitter1.RestoreExtent = 177;
            this.ultraSplitter1.Size = new System.Drawing.Size(11, 331);
            this.ultraSplitter1.TabIndex = 2;
            // 
            // PivotGridCanvasUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraPanel1);
            this.Name = "PivotGridCanvasUC";
            this.Size = new System.Drawing.Size(628, 363);
            this.Load += new System.EventHandler(this.LiveTileViewCanvasUC_Load);
            this.ultraPanel1.ClientArea.ResumeLayout(false);
            this.ultraPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
