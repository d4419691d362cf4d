using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Infragistics.Controls.Grids.Primitives;
using Infragistics.DragDrop;
using Infragistics.Olap;

namespace Infragistics.Controls.Grids
{
    /// <summary>
    /// How an item dropped on an area changes the area collections.
    /// </summary>
    public enum NeedChangeAction
    {
        /// <summary>
        /// The item comes from another area (or none): it is taken out of the other areas first.
        /// </summary>
        Add,

        /// <summary>
        /// The item is already in the target part: it only changes its place.
        /// </summary>
        Move
    }

    /// <summary>
    /// A change of an area collection made by a drop.
    /// </summary>
    public class ModifyCollectionInfo
    {
        private readonly List<IAreaItemViewModel> _items = new List<IAreaItemViewModel>();

        /// <summary>
        /// Where the items are inserted.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// How the items are moved.
        /// </summary>
        public NeedChangeAction ChangeAction { get; set; }

        /// <summary>
        /// The items moved.
        /// </summary>
        public List<IAreaItemViewModel> Items
        {
            get { return _items; }
        }
    }

    /// <summary>
    /// Drag and drop helpers of the pivot controls.
    /// </summary>
    public static class PivotExtensions
    {
        /// <summary>
        /// Returns how dropping the data on a part changes the areas, or null if the drop does not
        /// apply (nothing under the drop, data that is no area item, a part that is no area).
        /// </summary>
        public static NeedChangeAction? ResolveDropChangeAction(IOlapViewModel dataSource, UIElement dropTarget, object data, PivotPartType pivotPartType)
        {
            IAreaItemViewModel item = ResolveAreaItem(dataSource, data);
            AreaItemsCollection target = GetAreaItems(dataSource, pivotPartType);

            if (dropTarget == null || item == null || target == null)
            {
                return null;
            }

            return target.Contains(item) ? NeedChangeAction.Move : NeedChangeAction.Add;
        }

        /// <summary>
        /// Returns the area item the dragged data stands for, or null.
        /// </summary>
        public static IAreaItemViewModel ResolveAreaItem(IOlapViewModel dataSource, object data)
        {
            return data as IAreaItemViewModel;
        }

        /// <summary>
        /// Inserts the items of the info into the target collection at info's index; with
        /// <see cref="NeedChangeAction.Add"/> they are first taken out of the data source's other
        /// areas.
        /// </summary>
        public static void ModifyCollections(IOlapViewModel dataSource, ModifyCollectionInfo info, AreaItemsCollection target)
        {
            int index = info.Index;

            foreach (IAreaItemViewModel item in info.Items)
            {
                if (info.ChangeAction == NeedChangeAction.Add)
                {
                    foreach (AreaItemsCollection area in GetAreas(dataSource).Where(a => a != target))
                    {
                        area.Remove(item);
                    }
                }

                int oldIndex = target.IndexOf(item);
                if (oldIndex >= 0)
                {
                    if (oldIndex < index)
                    {
                        index--;
                    }

                    target.RemoveAt(oldIndex);
                }

                index = System.Math.Max(0, System.Math.Min(index, target.Count));
                target.Insert(index, item);
                index++;
            }
        }

        /// <summary>
        /// The area collection of a part, or null for a part that is no area.
        /// </summary>
        internal static AreaItemsCollection GetAreaItems(IOlapViewModel dataSource, PivotPartType pivotPartType)
        {
            if (dataSource == null)
            {
                return null;
            }

            switch (pivotPartType)
            {
                case PivotPartType.Rows:
                    return dataSource.Rows;
                case PivotPartType.Columns:
                    return dataSource.Columns;
                case PivotPartType.Filters:
                    return dataSource.Filters;
                default:
                    return null;
            }
        }

        private static IEnumerable<AreaItemsCollection> GetAreas(IOlapViewModel dataSource)
        {
            return new[] { dataSource.Rows, dataSource.Columns, dataSource.Filters };
        }

        /// <summary>
        /// Default start of a drag: an area item may be dragged to any area.
        /// </summary>
        internal static bool StartDrag(PivotItemDragDropStartEventArgs args)
        {
            if (!(args.PivotItem is IAreaItemViewModel))
            {
                return false;
            }

            var channels = DragDropManager.GetDragSource(args.DragDropEventArgs.DragSource).DragChannels;
            channels.Clear();
            channels.Add(PivotPartType.Rows.ToString());
            channels.Add(PivotPartType.Columns.ToString());
            channels.Add(PivotPartType.Filters.ToString());

            return true;
        }

        /// <summary>
        /// Default handling of a drop: the item goes into the area dropped on, at the separator
        /// under the drop (or last); dropped outside the areas it is taken out of them.
        /// </summary>
        internal static void ApplyDrop(IOlapViewModel dataSource, PivotItemDragDropEventArgs args)
        {
            DragDropEventArgs dragDropEventArgs = args.DragDropEventArgs;
            IAreaItemViewModel item = ResolveAreaItem(dataSource, dragDropEventArgs.Data);

            if (dataSource == null || item == null)
            {
                return;
            }

            if (args.PivotPartType == PivotPartType.Layout)
            {
                foreach (AreaItemsCollection area in GetAreas(dataSource))
                {
                    area.Remove(item);
                }

                args.Handled = true;
                return;
            }

            NeedChangeAction? changeAction = ResolveDropChangeAction(dataSource, dragDropEventArgs.DropTarget, item, args.PivotPartType);
            if (!changeAction.HasValue)
            {
                return;
            }

            AreaItemsCollection target = GetAreaItems(dataSource, args.PivotPartType);
            ModifyCollectionInfo info = new ModifyCollectionInfo();
            IItemSeparator separator = ItemsSeparatorProvider.GetSeparator(dragDropEventArgs.DropTarget);
            if (separator != null)
            {
                info.Index = separator.DropIndex;
                separator.Hide();
            }
            else
            {
                info.Index = target.Count;
            }

            info.ChangeAction = changeAction.Value;
            info.Items.Add(item);
            ModifyCollections(dataSource, info, target);
            args.Handled = true;
        }
    }
}
