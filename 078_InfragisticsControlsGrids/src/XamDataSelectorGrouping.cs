/*
 * Data selector that adds a row-groups drop area from its template and routes drag-drop into the
 * RowsGroups collection of a GroupingFlatDataSource. Drag start opens a "RowsGroups" channel for
 * filter and hierarchy items. A drop on the rows part inside that area inserts or moves the item
 * at the separator's index, and a drop on the layout part takes it out of RowsGroups. The base
 * selector handles each drop first.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Infragistics.Controls.Grids.Primitives;
using Infragistics.DragDrop;
using Infragistics.Olap;
using Infragistics.Olap.Data;
using Infragistics.Controls.Grids.Grouping;

namespace Infragistics.Controls.Grids
{
    /// <summary>
    /// XamDataSelector implementation for grouping presentation.
    /// </summary>
    public class XamDataSelectorGrouping : XamPivotDataSelector
    {
        #region Members
        /// <summary>
        /// This holds the template part named RowsGroupsDropArea and is null when the template does
        /// not provide it.
        /// </summary>
        FieldsDropAreaControl _rowGroupsDropArea;
        #endregion //Members

        #region Constructor
        /// <summary>
        /// Creates and intializes an instance of <see cref="XamDataSelectorGrouping"/> class.
        /// </summary>
        public XamDataSelectorGrouping()
        {
            this.DefaultStyleKey = typeof(XamDataSelectorGrouping);
        }
        #endregion //Constructor

        #region Overrides
        /// <summary>
        /// Called when appling the templaet
        /// </summary>
        public override void OnApplyTemplate()
        {
            _rowGroupsDropArea = GetTemplateChild("RowsGroupsDropArea") as FieldsDropAreaControl;
            InitializeDropArea(_rowGroupsDropArea);

            base.OnApplyTemplate();
        }



        /// <summary>
        /// Called when an item has been droped on an item.
        /// </summary>
        /// <param name="args">Args including information about the drag drop operation.</param>
        protected override void OnPivotItemDrop(PivotItemDragDropEventArgs args)
        {
            // Base handling runs first; the code below only adds to it and may mark the drop
            // handled.
            base.OnPivotItemDrop(args);

            DragDropEventArgs dragDropEventArgs = args.DragDropEventArgs;
            UIElement targetElement = dragDropEventArgs.DropTarget;

            if (args.PivotPartType == PivotPartType.Rows)
            {

                // Drops on other rows areas find no such ancestor and are left to the base
                // handling.
                FieldsDropAreaControl fieldsDropAreaControl = FindVisualParent<FieldsDropAreaControl>(targetElement, "RowsGroupsDropArea");

                if (fieldsDropAreaControl != null)
                {

                    NeedChangeAction? changeAction = PivotExtensions.ResolveDropChangeAction(DataSource, dragDropEventArgs.DropTarget, dragDropEventArgs.Data, PivotPartType.Rows);

                    // A null change action means the drop is not a valid change for the rows part.
                    if (!changeAction.HasValue)
                        return;

                    int index;
                    // The separator under the drop target gives the insertion index and is hidden
                    // once read. Without one, the item goes to index 0.
                    IItemSeparator separator = ItemsSeparatorProvider.GetSeparator(dragDropEventArgs.DropTarget);
                    if (separator != null)
                    {
                        index = separator.DropIndex;
                        separator.Hide();
                    }
                    else
                    {
                        index = 0;
                    }

                    IAreaItemViewModel itemToMove = PivotExtensions.ResolveAreaItem(DataSource, dragDropEventArgs.Data);

                    // Only a GroupingFlatDataSource has row groups; for any other type the drop
                    // is ignored.
                    Infragistics.Controls.Grids.Grouping.GroupingFlatDataSource groupingFlatDataSource = DataSource as Infragistics.Controls.Grids.Grouping.GroupingFlatDataSource;
                    if (groupingFlatDataSource == null)
                        return;

                    // This builds a one-item change applied to RowsGroups rather than to the rows
                    // collection.
                    ModifyCollectionInfo info = new ModifyCollectionInfo();
                    info.Index = index;
                    info.ChangeAction = changeAction.Value;
                    info.Items.Add(itemToMove);
                    PivotExtensions.ModifyCollections(DataSource, info, groupingFlatDataSource.RowsGroups);
                    args.Handled = true;
                }
            }
            else if (args.PivotPartType == PivotPartType.Layout)
            {
                // Dropping a row-group field on the layout part removes it from RowsGroups. Fields
                // not in it are left to the base handling.
                if (dragDropEventArgs.Data is IAreaItemViewModel data)
                {
                    Infragistics.Controls.Grids.Grouping.GroupingFlatDataSource groupingFlatDataSource = DataSource as Infragistics.Controls.Grids.Grouping.GroupingFlatDataSource;
                    AreaItemsCollection rowGroups = groupingFlatDataSource?.RowsGroups;
                    if (rowGroups != null && rowGroups.Contains(data))
                    {
                        rowGroups.Remove(data);
                        args.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Called when drag starts.
        /// </summary>
        /// <param name="args">Args including information about the drag drop operation.</param>
        protected override bool OnPivotItemDragStart(PivotItemDragDropStartEventArgs args)
        {
            bool baseHandled = base.OnPivotItemDragStart(args);

            // Only drags the base accepted get the extra channel; other item types keep just the
            // base channels.
            if (baseHandled)
            {
                if (args.PivotItem is IFilterViewModel || args.PivotItem is IHierarchy)
                {
                    DragDropManager.GetDragSource(args.DragDropEventArgs.DragSource).DragChannels.Add("RowsGroups");
                }
            }

            return baseHandled;
        }
        #endregion //End Overrides

        #region Private Methods
        /// <summary>
        /// Walks up the visual tree from the parent of reference and returns the first ancestor of
        /// type T whose Name equals elementName, or null at the root. Ancestors of type T with
        /// other names are passed over.
        /// </summary>
        T FindVisualParent<T>(DependencyObject reference, string elementName) where T : FrameworkElement
        {
            DependencyObject parent = VisualTreeHelper.GetParent(reference);

            if (parent == null)
                return null;

            T result = parent as T;
            {
                if (result != null && result.Name == elementName)
                {
                    return result;
                }
            }

            return FindVisualParent<T>(parent, elementName);
        }

        #endregion
    }
}
