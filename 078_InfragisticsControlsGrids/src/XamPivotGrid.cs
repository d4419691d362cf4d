using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Controls.Grids.Primitives;
using Infragistics.DragDrop;
using Infragistics.Olap;

namespace Infragistics.Controls.Grids
{
    /// <summary>
    /// Pivot grid: shows the result of an <see cref="IOlapViewModel"/> as row headers, column
    /// headers and data cells, laid out by its <see cref="GridLayout"/>.
    /// </summary>
    public class XamPivotGrid : Control, IPivotViewModel, IPivotItemDragDropHandler, INotifyPropertyChanged
    {
        /// <summary>
        /// Identifies the <see cref="DataSource"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DataSourceProperty =
            DependencyProperty.Register("DataSource", typeof(IOlapViewModel), typeof(XamPivotGrid), new PropertyMetadata(new PropertyChangedCallback(DataSourceChanged)));

        private HiddenAxisSettings _hiddenAxisSettings;

        static XamPivotGrid()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(XamPivotGrid), new FrameworkPropertyMetadata(typeof(XamPivotGrid)));
        }

        /// <summary>
        /// Creates and initializes an instance of <see cref="XamPivotGrid"/>.
        /// </summary>
        public XamPivotGrid()
        {
            this.RowsManager = new RowsManager(this);
            this.GridLayout = new PivotGridLayout(this);
            this.MinEmptyRowsHeaderWidth = 100;
            this.AllowDrop = true;
        }

        /// <summary>
        /// Raised when a property of the grid changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The data source shown.
        /// </summary>
        public IOlapViewModel DataSource
        {
            get { return (IOlapViewModel)this.GetValue(DataSourceProperty); }
            set { this.SetValue(DataSourceProperty, value); }
        }

        /// <summary>
        /// Keeps the rows of the grid.
        /// </summary>
        public RowsManager RowsManager { get; protected set; }

        /// <summary>
        /// Lays out the headers of the grid.
        /// </summary>
        public PivotGridLayout GridLayout { get; protected set; }

        /// <summary>
        /// The data source's snapshot of its areas taken when the layout was last arranged.
        /// </summary>
        internal object DataSourceState { get; private set; }

        /// <summary>
        /// Whether parent members are shown before their children on the columns axis.
        /// </summary>
        public bool ParentInFrontForColumns { get; set; }

        /// <summary>
        /// Whether parent members are shown before their children on the rows axis.
        /// </summary>
        public bool ParentInFrontForRows { get; set; }

        /// <summary>
        /// Width of the rows header area while the grid has no rows.
        /// </summary>
        public double MinEmptyRowsHeaderWidth { get; set; }

        /// <summary>
        /// Whether the rows header area takes its full width whatever the space available.
        /// </summary>
        public bool AllowCompactLayout { get; set; }

        /// <summary>
        /// Settings of hidden columns and rows.
        /// </summary>
        public HiddenAxisSettings HiddenAxisSettings
        {
            get
            {
                if (_hiddenAxisSettings == null)
                {
                    _hiddenAxisSettings = new HiddenAxisSettings();
                }

                return _hiddenAxisSettings;
            }
        }

        /// <summary>
        /// Takes a new snapshot of the data source's areas and lays the grid out again.
        /// </summary>
        public void ArrangeLayout()
        {
            this.DataSourceState = this.DataSource == null ? null : this.DataSource.CreateState();
            this.GridLayout.Update();
            this.InvalidateMeasure();
        }

        /// <summary>
        /// Hands the template's view panel its grid.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            PivotGridPanel panel = this.GetTemplateChild("PivotGridPanel") as PivotGridPanel;
            if (panel != null)
            {
                panel.Grid = this;
                if (panel.View == null)
                {
                    panel.View = new RowsView();
                }
            }
        }

        /// <summary>
        /// Raises <see cref="PropertyChanged"/>.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Called when <see cref="DataSource"/> changes: follows the new source's changes and lays
        /// the grid out for it.
        /// </summary>
        protected virtual void OnDataSourceChanged(IOlapViewModel newDataSource, IOlapViewModel oldDataSource)
        {
            if (oldDataSource != null)
            {
                oldDataSource.PropertyChanged -= this.OnDataSourcePropertyChanged;
            }

            if (newDataSource != null)
            {
                newDataSource.PropertyChanged += this.OnDataSourcePropertyChanged;
            }

            this.ArrangeLayout();
            this.OnPropertyChanged("DataSource");
        }

        /// <summary>
        /// Called when an item is dropped on a part of the grid, before the default handling; set
        /// Handled on the args to skip it.
        /// </summary>
        protected virtual void OnPivotItemDrop(PivotItemDragDropEventArgs args)
        {
        }

        /// <summary>
        /// Called when an item starts to be dragged; returns true if it may be dragged.
        /// </summary>
        protected virtual bool OnPivotItemDragStart(PivotItemDragDropStartEventArgs args)
        {
            return PivotExtensions.StartDrag(args);
        }

        /// <summary>
        /// An item dropped on the grid outside its drop areas is taken out of the areas.
        /// </summary>
        protected override void OnDrop(DragEventArgs e)
        {
            base.OnDrop(e);

            FieldItemControl source = e.Data.GetData(typeof(FieldItemControl)) as FieldItemControl;
            if (e.Handled || source == null)
            {
                return;
            }

            ((IPivotItemDragDropHandler)this).Drop(new PivotItemDragDropEventArgs(new DragDropEventArgs(source, this, source.Content), PivotPartType.Layout));
            e.Handled = true;
        }

        bool IPivotItemDragDropHandler.DragStart(PivotItemDragDropStartEventArgs args)
        {
            return this.OnPivotItemDragStart(args);
        }

        void IPivotItemDragDropHandler.Drop(PivotItemDragDropEventArgs args)
        {
            this.OnPivotItemDrop(args);

            if (!args.Handled)
            {
                PivotExtensions.ApplyDrop(this.DataSource, args);
            }
        }

        private void OnDataSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.ArrangeLayout();
        }

        private static void DataSourceChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ((XamPivotGrid)obj).OnDataSourceChanged((IOlapViewModel)e.NewValue, (IOlapViewModel)e.OldValue);
        }
    }
}
