/*
 * Pivot grid for the grouping presentation that replaces the rows manager and layout and links two
 * view switches to a GroupingFlatDataSource's MergeHierarchySettings. UseColumnGroupByView pushes
 * its value into AllowMergeOfColumns, or re-arranges the layout when the flag already matches.
 * UseRowGroupByView is two-way bound to AllowMergeOfRowsGroups each time a non-null data source is
 * set. Template parts are handed to the GroupingGridLayout before the base template is applied.
 * The group-by settings objects are created on first read and tied back to this grid.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Infragistics.Collections;
using Infragistics.Controls.Grids.Primitives;
using Infragistics.DragDrop;
using Infragistics.Olap;
using Infragistics.Olap.Data;
using Infragistics.Controls.Grids.Grouping;

namespace Infragistics.Controls.Grids
{
    /// <summary>
    /// XamPivotGrid control implementation for grouping presentation.
    /// </summary>
    public class XamPivotGridGrouping : XamPivotGrid
    {
        #region Members
        /// <summary>
        /// Register UseColumnGroupByView property.
        /// </summary>
        public static readonly DependencyProperty UseColumnGroupByViewProperty;
        /// <summary>
        /// Register UseRowGroupByView property.
        /// </summary>
        public static readonly DependencyProperty UseRowGroupByViewProperty;

        /// <summary>
        /// This is created on first read of ColumnGroupBySettings if nothing was assigned.
        /// </summary>
        private ColumnGroupBySettings _columnGroupBySettings;

        /// <summary>
        /// This is created on first read of RowGroupBySettings if nothing was assigned.
        /// </summary>
        private RowGroupBySettings _rowGroupBySettings;
        #endregion // Members

        /// <summary>
        /// Both properties are registered without a default, so they start as false. The style key
        /// override makes the default style for this type apply.
        /// </summary>
        static XamPivotGridGrouping()
        {
            UseColumnGroupByViewProperty = DependencyProperty.Register("UseColumnGroupByView", typeof(bool), typeof(XamPivotGridGrouping), new PropertyMetadata(new PropertyChangedCallback(UseColumnGroupByViewChanged)));
            UseRowGroupByViewProperty = DependencyProperty.Register("UseRowGroupByView", typeof(bool), typeof(XamPivotGridGrouping), new PropertyMetadata(new PropertyChangedCallback(UseRowGroupByViewChanged)));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(XamPivotGridGrouping), new FrameworkPropertyMetadata(typeof(XamPivotGridGrouping)));
        }
        #region Constructor
        /// <summary>
        /// Class constructor which creates and initializes an instance of <see cref="Infragistics.Controls.Grids.XamPivotGridGrouping"/>.
        /// </summary>
        public XamPivotGridGrouping()
            : base()
        {
            // OnApplyTemplate here and RowsViewGrouping.InitView cast GridLayout to
            // GroupingGridLayout, so it is set in the constructor.
            this.RowsManager = new RowsManager(this);
            this.GridLayout = new GroupingGridLayout(this);
        }
        #endregion //Constructor

        /// <summary>
        /// This is null when the grid has no state or the state is not a grouping state.
        /// </summary>
        internal Infragistics.Controls.Grids.Grouping.GroupingFlatDataSource.DataSourceState GroupingDataSourceState
        {
            get { return this.DataSourceState as Infragistics.Controls.Grids.Grouping.GroupingFlatDataSource.DataSourceState; }
        }

        #region public properties

        #region UseColumnGroupByView

        /// <summary>
        /// Identifies the <see cref="UseColumnGroupByView"/> dependency property
        /// </summary>
        /// <returns>The identifier for the <see cref="UseColumnGroupByView"/> dependency property.</returns>
        /// <seealso cref="UseColumnGroupByView"/>
        /// 
        public bool UseColumnGroupByView
        {
            get { return (bool)this.GetValue(XamPivotGridGrouping.UseColumnGroupByViewProperty); }
            set { this.SetValue(XamPivotGridGrouping.UseColumnGroupByViewProperty, value); }
        }

        private static void UseColumnGroupByViewChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var target = (XamPivotGridGrouping)obj;

            var source = target.DataSource as Infragistics.Controls.Grids.Grouping.GroupingFlatDataSource;

            // Only a GroupingFlatDataSource with a Result is touched; otherwise just the change
            // notification below runs.
            if (source != null && source.Result != null && source is Infragistics.Controls.Grids.Grouping.GroupingFlatDataSource)
            {
                // When AllowMergeOfColumns already holds the new value, assigning it would change
                // nothing, so the layout is re-arranged directly.
                if (((Infragistics.Controls.Grids.Grouping.GroupingFlatDataSource)(source)).MergeHierarchySettings.AllowMergeOfColumns == (bool)e.NewValue)
                {
                    target.ArrangeLayout();
                }
                else
                {
                    ((Infragistics.Controls.Grids.Grouping.GroupingFlatDataSource)(source)).MergeHierarchySettings.AllowMergeOfColumns = (bool)e.NewValue;
                }
            }

            // The notification is raised for each change, whatever the data source.
            target.OnUseColumnGroupByViewChanged((bool)e.NewValue, (bool)e.OldValue);
        }

        /// <summary>
        /// Called when UseColumnGroupByView property chnaged.
        /// </summary>
        /// <param name="newValue">New value</param>
        /// <param name="oldValue">Previous value</param>
        protected virtual void OnUseColumnGroupByViewChanged(bool newValue, bool oldValue)
        {
            // Raises the property-change notification; derived grids can override this to react to
            // the switch.
            this.OnPropertyChanged("UseColumnGroupByView");
        }
        #endregion //UseColumnGroupByView

        #region UseRowGroupByView

        /// <summary>
        /// Identifies the <see cref="UseRowGroupByView"/> dependency property
        /// </summary>
        /// <returns>The identifier for the <see cref="UseRowGroupByView"/> dependency property.</returns>
        /// <seealso cref="UseRowGroupByView"/>
        /// 
        public bool UseRowGroupByView
        {
            get { return (bool)this.GetValue(XamPivotGridGrouping.UseRowGroupByViewProperty); }
            set { this.SetValue(XamPivotGridGrouping.UseRowGroupByViewProperty, value); }
        }

        private static void UseRowGroupByViewChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var target = ((XamPivotGridGrouping)obj);
            // No data source work happens here; the binding set in OnDataSourceChanged carries
            // this value to AllowMergeOfRowsGroups.
            target.OnUseRowGroupByViewChanged((bool)e.NewValue, (bool)e.OldValue);

        }

        /// <summary>
        /// Called when UseRowGroupByView property chnaged.
        /// </summary>
        /// <param name="newValue">New value</param>
        /// <param name="oldValue">Previous value</param>
        protected virtual void OnUseRowGroupByViewChanged(bool newValue, bool oldValue)
        {
            this.OnPropertyChanged("UseRowGroupByView");
        }
        #endregion //UseRowGroupByView
        #region ColumnGroupBySettings

        /// <summary>
        /// Gets or sets the column group settings.
        /// </summary>
        public ColumnGroupBySettings ColumnGroupBySettings
        {
            get
            {
                if (_columnGroupBySettings == null)
                {
                    _columnGroupBySettings = new ColumnGroupBySettings();
                }
                // Grid is reassigned on each read, so an instance given to the setter is tied to
                // this grid only when it is first read.
                _columnGroupBySettings.Grid = this;

                return _columnGroupBySettings;
            }
            set
            {
                // Assigning the same instance raises no notification. Null is accepted and
                // replaced by a new instance on the next read.
                if (_columnGroupBySettings != value)
                {
                    _columnGroupBySettings = value;
                    this.OnPropertyChanged("ColumnGroupBySettings");
                }
            }
        }
        #endregion // ColumnGroupBySettings


        #region RowGroupBySettings

        /// <summary>
        /// Gets or sets the row group settings.
        /// </summary>
        public RowGroupBySettings RowGroupBySettings
        {
            get
            {
                // This follows the same rules as ColumnGroupBySettings: lazy creation, Grid reset
                // on each read, and notification only for a different instance.
                if (_rowGroupBySettings == null)
                {
                    _rowGroupBySettings = new RowGroupBySettings();
                }
                _rowGroupBySettings.Grid = this;

                return _rowGroupBySettings;
            }
            set
            {
                if (_rowGroupBySettings != value)
                {
                    _rowGroupBySettings = value;
                    this.OnPropertyChanged("RowGroupBySettings");
                }
            }
        }
        #endregion // RowGroupBySettings

        #endregion public properties
        #region Base override methods

        /// <summary>
        /// Called when appling the template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Parts missing from the template arrive as null, and RowsViewGrouping then skips the
            // separator.
            GroupingGridLayout gridLayout = this.GridLayout as GroupingGridLayout;
            gridLayout.PivotRowsAreaPanel = this.GetTemplateChild("PivotRowsArea") as PivotRowDataAreaPanel;
            gridLayout.FirstColumnSeparator = this.GetTemplateChild("FirstColumnSeparator") as UIElement;

            base.OnApplyTemplate();
        }

        /// <summary>
        /// Method that notifies when control's DataSourceProperty changed.
        /// </summary>
        /// <param name="newDataSource">New data source instance.</param>
        /// <param name="oldDataSource">Old data source comparison.</param>
        protected override void OnDataSourceChanged(IOlapViewModel newDataSource, IOlapViewModel oldDataSource)
        {
            // Base processing runs first; then the new source takes the grid's ParentInFront flags
            // for columns and rows.
            base.OnDataSourceChanged(newDataSource, oldDataSource);
            if (newDataSource != null)
            {
                newDataSource.ParentInFrontForColumns = base.ParentInFrontForColumns;
                newDataSource.ParentInFrontForRows = base.ParentInFrontForRows;

                // The source's flag is seeded from the grid's current value before the binding is
                // set. The two-way binding therefore starts from the grid's setting instead of
                // overwriting it with the source's.
                if (newDataSource is Infragistics.Controls.Grids.Grouping.GroupingFlatDataSource)
                {
                    ((Infragistics.Controls.Grids.Grouping.GroupingFlatDataSource)(newDataSource)).MergeHierarchySettings.AllowMergeOfRowsGroups = this.UseRowGroupByView;
                }
                Binding binding = new Binding("MergeHierarchySettings.AllowMergeOfRowsGroups");
                binding.Mode = BindingMode.TwoWay;
                binding.Source = newDataSource;

                // Each new data source replaces the previous binding; a null data source leaves
                // the old one in place.
                this.SetBinding(UseRowGroupByViewProperty, binding);
            }
        }

        /// <summary>
        /// Called when item dragged and dropped over item.
        /// </summary>
        /// <param name="args">Event args.</param>
        protected override void OnPivotItemDrop(PivotItemDragDropEventArgs args)
        {
            // Drop handling is left entirely to the base grid; row-group drops are handled in
            // XamDataSelectorGrouping.
            base.OnPivotItemDrop(args);

            DragDropEventArgs dragDropEventArgs = args.DragDropEventArgs;
            UIElement targetElement = dragDropEventArgs.DropTarget;
        }

        /// <summary>
        /// Called when item's drag started.
        /// </summary>
        /// <param name="args">Event args.</param>
        protected override bool OnPivotItemDragStart(PivotItemDragDropStartEventArgs args)
        {
            // Returns the base result unchanged.
            bool baseHandled = base.OnPivotItemDragStart(args);

            return baseHandled;
        }
        #endregion // Base override methods
    }
}
