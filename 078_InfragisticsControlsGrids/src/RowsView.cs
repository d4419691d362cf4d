using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Infragistics.Controls.Grids.Primitives;

namespace Infragistics.Controls.Grids
{
    /// <summary>
    /// Lays out the parts of a pivot grid in its view panel: the top left corner, the columns
    /// header, the rows header, the data rows and the choosers of hidden columns and rows.
    /// </summary>
    public class RowsView
    {
        /// <summary>
        /// Clip of the view panel to its final size.
        /// </summary>
        protected RectangleGeometry _clipRg = new RectangleGeometry();

        /// <summary>
        /// The panel the view lays out.
        /// </summary>
        public PivotGridPanel Panel { get; internal set; }

        /// <summary>
        /// The grid shown.
        /// </summary>
        public XamPivotGrid Grid
        {
            get { return this.Panel == null ? null : this.Panel.Grid; }
        }

        /// <summary>
        /// The layout of the grid.
        /// </summary>
        public PivotGridLayout GridLayout
        {
            get { return this.Grid == null ? null : this.Grid.GridLayout; }
        }

        /// <summary>
        /// The columns header.
        /// </summary>
        public FrameworkElement ColumnsHeaderPanel { get; set; }

        /// <summary>
        /// The rows header.
        /// </summary>
        public FrameworkElement RowsHeaderPanel { get; set; }

        /// <summary>
        /// The data cells.
        /// </summary>
        public FrameworkElement DataRowsPanel { get; set; }

        /// <summary>
        /// The rows fields placed left of the rows header; optional.
        /// </summary>
        public FrameworkElement FieldChooserPanel { get; set; }

        /// <summary>
        /// The chooser of hidden columns; optional.
        /// </summary>
        public FrameworkElement ColumnChooser { get; set; }

        /// <summary>
        /// The chooser of hidden rows; optional.
        /// </summary>
        public FrameworkElement RowChooser { get; set; }

        /// <summary>
        /// Puts the parts of the view in its panel, creating empty headers and data rows for
        /// those not given.
        /// </summary>
        public virtual void InitView()
        {
            if (this.ColumnsHeaderPanel == null)
            {
                this.ColumnsHeaderPanel = new StackPanel { Orientation = Orientation.Horizontal };
            }

            if (this.RowsHeaderPanel == null)
            {
                this.RowsHeaderPanel = new StackPanel();
            }

            if (this.DataRowsPanel == null)
            {
                this.DataRowsPanel = new StackPanel();
            }

            foreach (UIElement part in new UIElement[] { this.Panel.TopLeftCornerControl, this.ColumnsHeaderPanel, this.RowsHeaderPanel, this.DataRowsPanel, this.FieldChooserPanel, this.ColumnChooser, this.RowChooser })
            {
                if (part != null && !this.Panel.Children.Contains(part))
                {
                    this.Panel.Children.Add(part);
                }
            }
        }

        /// <summary>
        /// Measures the parts and returns the size they need within the available size.
        /// </summary>
        protected internal virtual Size Measure(Size availableSize)
        {
            foreach (UIElement part in new UIElement[] { this.Panel.TopLeftCornerControl, this.ColumnsHeaderPanel, this.RowsHeaderPanel, this.DataRowsPanel, this.ColumnChooser, this.RowChooser })
            {
                if (part != null)
                {
                    part.Measure(availableSize);
                }
            }

            this.EstimateSharedColumnWidth(availableSize.Width);

            double topHeight = Math.Max(this.GetTopLeftCornerControlHeight(), this.ColumnsHeaderPanel.DesiredSize.Height);
            double width = this.Panel.SharedSizeColumn.Width.Value + Math.Max(this.ColumnsHeaderPanel.DesiredSize.Width, this.DataRowsPanel.DesiredSize.Width);
            double height = topHeight + Math.Max(this.RowsHeaderPanel.DesiredSize.Height, this.DataRowsPanel.DesiredSize.Height);

            return new Size(Math.Min(width, availableSize.Width), Math.Min(height, availableSize.Height));
        }

        /// <summary>
        /// Arranges the corner top left, the columns header right of it, the rows header below
        /// it and the data rows below the columns header.
        /// </summary>
        protected internal virtual Size Arrange(Size finalSize)
        {
            _clipRg.Rect = new Rect(0, 0, finalSize.Width, finalSize.Height);
            this.Panel.Clip = _clipRg;

            this.Panel.UpdateScrollInfo();

            double cornerWidth = this.Panel.SharedSizeColumn.Width.Value;
            double cornerHeight = Math.Max(this.GetTopLeftCornerControlHeight(), this.ColumnsHeaderPanel.DesiredSize.Height);

            if (this.Panel.TopLeftCornerControl != null)
            {
                this.Panel.TopLeftCornerControl.Arrange(new Rect(0, 0, cornerWidth, cornerHeight));
            }

            double width = cornerWidth > finalSize.Width ? 0 : Math.Min(finalSize.Width - cornerWidth, Math.Max(this.ColumnsHeaderPanel.DesiredSize.Width, this.DataRowsPanel.DesiredSize.Width));
            double height = cornerHeight > finalSize.Height ? 0 : Math.Min(finalSize.Height - cornerHeight, Math.Max(this.RowsHeaderPanel.DesiredSize.Height, this.DataRowsPanel.DesiredSize.Height));

            if (this.ColumnChooser != null)
            {
                // A chooser with no explicit width gets a 3-pixel strip.
                this.ArrangeChooser(this.ColumnChooser, this.GridLayout.HiddenColumns.Count > 0 && this.Grid.HiddenAxisSettings.AllowColumnChooser, new Rect(cornerWidth, 0, double.IsNaN(this.ColumnChooser.Width) ? 3 : this.ColumnChooser.Width, cornerHeight));
            }

            this.ColumnsHeaderPanel.Arrange(new Rect(cornerWidth, 0, width, cornerHeight));
            this.DataRowsPanel.Arrange(new Rect(cornerWidth, cornerHeight, width, height));

            if (this.RowChooser != null)
            {
                this.ArrangeChooser(this.RowChooser, this.GridLayout.HiddenRows.Count > 0 && this.Grid.HiddenAxisSettings.AllowRowChooser, new Rect(0, cornerHeight, cornerWidth, double.IsNaN(this.RowChooser.Height) ? 3 : this.RowChooser.Height));
            }

            this.RowsHeaderPanel.Arrange(new Rect(0, cornerHeight, cornerWidth, height));

            return finalSize;
        }

        /// <summary>
        /// Sets the width of the shared first column (the top left corner): the rows header
        /// width, at least MinEmptyRowsHeaderWidth, and at most the available width unless the
        /// grid uses the compact layout.
        /// </summary>
        protected virtual void EstimateSharedColumnWidth(double avaiableWidth)
        {
            double proposedSharedColumnWidth = this.GridLayout.RowsHeaderAreaWidth;

            if (this.Grid.DataSource == null || this.Grid.DataSource.Rows.Count == 0)
            {
                this.Panel.SharedSizeColumn.Width = new GridLength(Math.Max(proposedSharedColumnWidth, this.Grid.MinEmptyRowsHeaderWidth));
            }
            else if (this.Grid.AllowCompactLayout)
            {
                this.Panel.SharedSizeColumn.Width = new GridLength(proposedSharedColumnWidth);
            }
            else
            {
                this.Panel.SharedSizeColumn.Width = new GridLength(Math.Min(avaiableWidth, Math.Max(proposedSharedColumnWidth, this.Grid.MinEmptyRowsHeaderWidth)));
            }
        }

        /// <summary>
        /// Creates a cell of the rows header.
        /// </summary>
        protected internal virtual PivotHeaderCell CreateRowHeaderCell()
        {
            return new PivotHeaderCell();
        }

        /// <summary>
        /// Height of the top left corner control; 0 without one.
        /// </summary>
        protected double GetTopLeftCornerControlHeight()
        {
            return this.Panel.TopLeftCornerControl == null ? 0 : this.Panel.TopLeftCornerControl.DesiredSize.Height;
        }

        private void ArrangeChooser(FrameworkElement chooser, bool shown, Rect rect)
        {
            // An unused chooser is parked off-screen at zero size.
            chooser.Arrange(shown ? rect : new Rect(-1000, -1000, 0, 0));
        }
    }
}
