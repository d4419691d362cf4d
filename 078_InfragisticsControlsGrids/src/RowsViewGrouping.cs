/*
 * Row view for the grouping grid that adds the template's first column separator to its panel and
 * lays out each part by hand. Measure takes the field chooser's width off before the base measure.
 * EstimateSharedColumnWidth folds that width into the shared top-left column. Arrange uses the
 * shared column width as the split between the header side and the data side. The separator fills
 * the field chooser's width under the top-left corner.
 */
using System;
using Infragistics.Olap;
using System.Windows;

namespace Infragistics.Controls.Grids
{
    /// <summary>
    /// Class defining rows view for custom grouping.
    /// </summary>
    public class RowsViewGrouping : RowsView
    {
        #region Properties

        /// <summary>
        /// First column separator element.
        /// </summary>
        public UIElement FirstSeparator { get; set; }
        #endregion //Properties

        #region Base Overrides

        /// <summary>
        /// Initializes the rows presentation.
        /// </summary>
        public override void InitView()
        {
            if (this.Panel == null) { return; }

            base.InitView();

            // This cast throws if the grid's layout is not a GroupingGridLayout.
            // XamPivotGridGrouping creates one and fills FirstColumnSeparator from its template,
            // leaving it null when the template lacks that part.
            FirstSeparator = ((GroupingGridLayout)this.GridLayout).FirstColumnSeparator;

            // The Contains check keeps repeated InitView calls from adding the separator twice.
            if (FirstSeparator != null && !this.Panel.Children.Contains(FirstSeparator))
            {
                this.Panel.Children.Add(FirstSeparator);
            }
        }

        /// <summary>
        /// Overrides: This member overrides Control.Arrange.
        /// Defines the layout and alignment of headers, data rows and chooser panels.
        /// </summary>
        /// <param name="finalSize">A Size that is the pixel for Columns Header and Row Headers Panels, and is used during layout.</param>
        /// <returns></returns>
        protected internal override Size Arrange(Size finalSize)
        {
            _clipRg.Rect = new Rect(0, 0, finalSize.Width, finalSize.Height);
            Panel.Clip = _clipRg;

            Panel.UpdateScrollInfo();

            // Left of this width lie the field chooser and row headers; right of it lie the column
            // headers and data rows.
            double topLeftCornerControlWidth = Panel.SharedSizeColumn.Width.Value;
            // The corner band takes the taller of the corner control and the column header panel,
            // and each part below starts at that height.
            double topLeftCornerControlHeight = Math.Max(this.GetTopLeftCornerControlHeight(), this.ColumnsHeaderPanel.DesiredSize.Height);

            if (Panel.TopLeftCornerControl != null)
            {
                Panel.TopLeftCornerControl.Arrange(new Rect(0, 0, topLeftCornerControlWidth, topLeftCornerControlHeight));
            }

            Point offset = new Point(0, 0);
            Size size = new Size(0, 0);

            // The separator starts at the left edge under the corner band, as wide as the field
            // chooser and as tall as the row headers want.
            if (this.FirstSeparator != null)
            {
                offset.X = 0;
                offset.Y = topLeftCornerControlHeight;

                double height = this.RowsHeaderPanel.DesiredSize.Height;
                double width = this.FieldChooserPanel == null ? 0 : this.FieldChooserPanel.DesiredSize.Width;

                Rect finalRect = new Rect(offset.X, offset.Y, width, height);

                this.FirstSeparator.Arrange(finalRect);
            }

            offset.X = topLeftCornerControlWidth;
            offset.Y = 0;

            // The width is zero when the shared column alone exceeds the final width. Otherwise it
            // is the remaining width, capped at the wider of headers and data. Example: width 800,
            // shared 300, header 400 and data 600 give min(500, 600) = 500.
            size.Width = topLeftCornerControlWidth > finalSize.Width ? 0 : Math.Min(finalSize.Width - topLeftCornerControlWidth, Math.Max(this.ColumnsHeaderPanel.DesiredSize.Width, this.DataRowsPanel.DesiredSize.Width));
            size.Height = topLeftCornerControlHeight;

            if (this.ColumnChooser != null)
            {
                if (this.GridLayout.HiddenColumns.Count > 0 && this.Grid.HiddenAxisSettings.AllowColumnChooser)
                {
                    // An unset (NaN) width falls back to a 3-pixel strip at the start of the
                    // column header area.
                    double chooserWidth = double.IsNaN(this.ColumnChooser.Width)
                                                    ? 3
                                                    : this.ColumnChooser.Width;

                    this.ColumnChooser.Arrange(new Rect() { X = offset.X, Y = offset.Y, Width = chooserWidth, Height = size.Height });
                }
                else
                {
                    // Arranging at -1000, -1000 with zero size keeps the chooser out of view
                    // without removing it.
                    this.ColumnChooser.Arrange(new Rect(-1000, -1000, 0, 0));
                }
            }

            if (size.Width >= 0 && size.Height >= 0)
            {
                this.ColumnsHeaderPanel.Arrange(new Rect(offset, size));
            }

            offset.Y = topLeftCornerControlHeight;
            offset.X = topLeftCornerControlWidth;

            size.Width = topLeftCornerControlWidth > finalSize.Width ? 0 : Math.Min(finalSize.Width - topLeftCornerControlWidth, Math.Max(this.ColumnsHeaderPanel.DesiredSize.Width, this.DataRowsPanel.DesiredSize.Width));
            // Example: height 600, corner band 40, row headers 700 and data 500 give min(560, 700)
            // = 560.
            size.Height = offset.Y > finalSize.Height ? 0 : Math.Min(finalSize.Height - offset.Y, Math.Max(this.RowsHeaderPanel.DesiredSize.Height, this.DataRowsPanel.DesiredSize.Height));

            if (size.Width >= 0 && size.Height >= 0)
            {
                this.DataRowsPanel.Arrange(new Rect(offset, size));
            }

            offset.X = this.FieldChooserPanel == null ? 0 : this.FieldChooserPanel.DesiredSize.Width;
            offset.Y = topLeftCornerControlHeight;

            // Row headers take the part of the shared column right of the field chooser. This
            // width is negative when the chooser is wider than the shared column, and the check
            // below then skips arranging the row header panel.
            size.Width = topLeftCornerControlWidth - offset.X;
            size.Height = offset.Y > finalSize.Height ? 0 : Math.Min(finalSize.Height - offset.Y, Math.Max(this.RowsHeaderPanel.DesiredSize.Height, this.DataRowsPanel.DesiredSize.Height));

            if (this.RowChooser != null)
            {
                if (this.GridLayout.HiddenRows.Count > 0 && this.Grid.HiddenAxisSettings.AllowRowChooser)
                {
                    // This uses the same fallback as the column chooser: a 3-pixel-high strip
                    // across the row header width at its top.
                    double chooserHeight = double.IsNaN(this.RowChooser.Height)
                                                    ? 3
                                                    : this.RowChooser.Height;

                    this.RowChooser.Arrange(new Rect() { X = offset.X, Y = offset.Y, Width = size.Width, Height = chooserHeight });
                }
                else
                {
                    this.RowChooser.Arrange(new Rect(-1000, -1000, 0, 0));
                }
            }

            if (size.Width >= 0 && size.Height >= 0)
            {
                this.RowsHeaderPanel.Arrange(new Rect(offset, size));
            }

            return finalSize;
        }

        /// <summary>
        /// Overrides: This member overrides Control.Measure.
        /// Updates DesiredSize of the data grid as part of the measure pass, using the desired sizes for Columns Header and Row Headers Panels
        /// and the existing content of column chooser and row chooser panels.
        /// </summary>
        /// <param name="availableSize"></param>
        /// <returns>The desired size of the Data grid per panels and size of chooser panels.</returns>
        protected internal override Size Measure(Size availableSize)
        {
            double offsetX = 0;

            if (this.FieldChooserPanel != null)
            {
                // The field chooser is measured against the full size, and its width becomes the
                // separator's width.
                this.FieldChooserPanel.Measure(availableSize);
                offsetX = this.FieldChooserPanel.DesiredSize.Width;
            }

            Size size = availableSize;

            // The chooser width is taken off before the base measure only when a separator exists.
            // Example: available 1000 and chooser 150 measure the separator at 150 and pass 850
            // on.
            if (this.FirstSeparator != null)
            {
                this.FirstSeparator.Measure(new Size(offsetX, availableSize.Height));
                size.Width = availableSize.Width - offsetX;
            }

            return base.Measure(size);
        }
        #endregion //Base Overrides

        #region Methods

        /// <summary>
        /// Estimates Shared Column Width (top left corner cell width).
        /// </summary>
        /// <param name="avaiableWidth">Available width.</param>
        protected override void EstimateSharedColumnWidth(double avaiableWidth)
        {
            double proposedSharedColumnWidth = this.GridLayout.RowsHeaderAreaWidth;

            double fieldChooserControlWidth = 0;

            if (FieldChooserPanel != null)
            {
                proposedSharedColumnWidth += FieldChooserPanel.DesiredSize.Width;

                fieldChooserControlWidth = FieldChooserPanel.DesiredSize.Width;
            }

            // An empty or missing data source still gets at least MinEmptyRowsHeaderWidth.
            if (this.Grid.DataSource == null || this.Grid.DataSource.Rows.Count == 0)
            {
                this.Panel.SharedSizeColumn.Width = new GridLength(Math.Max(proposedSharedColumnWidth, this.Grid.MinEmptyRowsHeaderWidth));
            }
            else if (this.Grid.AllowCompactLayout)
            {
                // Compact layout uses the proposed width unchanged, even beyond the available
                // width.
                this.Panel.SharedSizeColumn.Width = new GridLength(proposedSharedColumnWidth);
            }
            else
            {
                // Otherwise the proposal, floored at MinEmptyRowsHeaderWidth, is capped at the
                // available width plus the chooser width. Example: row area 200, chooser 100,
                // minimum 150 and available 120 give min(220, 300) = 220.
                this.Panel.SharedSizeColumn.Width = new GridLength(Math.Min(avaiableWidth + fieldChooserControlWidth, Math.Max(proposedSharedColumnWidth, this.Grid.MinEmptyRowsHeaderWidth)));
            }
        }

        protected internal override PivotHeaderCell CreateRowHeaderCell()
        {
            return new PivotRowGroupingHeaderCell();
        }

        #endregion

    }
}
