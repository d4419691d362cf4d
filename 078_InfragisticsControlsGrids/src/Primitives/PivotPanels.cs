using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Controls.Grids.Primitives
{
    /// <summary>
    /// The panel of a pivot grid's template whose parts are laid out by its <see cref="RowsView"/>.
    /// </summary>
    public class PivotGridPanel : Panel
    {
        private RowsView _view;
        private readonly ColumnDefinition _sharedSizeColumn = new ColumnDefinition();

        /// <summary>
        /// The grid shown.
        /// </summary>
        public XamPivotGrid Grid { get; internal set; }

        /// <summary>
        /// The view laying out the panel.
        /// </summary>
        public RowsView View
        {
            get { return _view; }
            set
            {
                _view = value;
                if (_view != null)
                {
                    _view.Panel = this;
                }

                this.InvalidateMeasure();
            }
        }

        /// <summary>
        /// The first column, shared by the top left corner and the rows header.
        /// </summary>
        public ColumnDefinition SharedSizeColumn
        {
            get { return _sharedSizeColumn; }
        }

        /// <summary>
        /// The control in the top left corner; optional.
        /// </summary>
        public FrameworkElement TopLeftCornerControl { get; set; }

        /// <summary>
        /// The scroll viewer showing the panel; optional.
        /// </summary>
        public ScrollViewer ScrollOwner { get; set; }

        /// <summary>
        /// Lets the scroll viewer showing the panel read its sizes again.
        /// </summary>
        public void UpdateScrollInfo()
        {
            if (this.ScrollOwner != null)
            {
                this.ScrollOwner.InvalidateScrollInfo();
            }
        }

        /// <summary>
        /// Measures through the view once it and the grid are known.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            if (this.View == null || this.Grid == null)
            {
                return new Size(0, 0);
            }

            this.View.InitView();
            return this.View.Measure(availableSize);
        }

        /// <summary>
        /// Arranges through the view once it and the grid are known.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            if (this.View == null || this.Grid == null)
            {
                return finalSize;
            }

            return this.View.Arrange(finalSize);
        }
    }

    /// <summary>
    /// The panel of the rows area of the grouping pivot grid's template: its parts side by side.
    /// </summary>
    public class PivotRowDataAreaPanel : StackPanel
    {
        /// <summary>
        /// Creates and initializes a new instance of the <see cref="PivotRowDataAreaPanel"/> class.
        /// </summary>
        public PivotRowDataAreaPanel()
        {
            this.Orientation = Orientation.Horizontal;
        }
    }
}
