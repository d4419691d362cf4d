using Infragistics.Olap;

namespace Infragistics.Controls.Grids
{
    /// <summary>
    /// A pivot control showing a data source: the owner of its field drop areas.
    /// </summary>
    public interface IPivotViewModel
    {
        /// <summary>
        /// The data source shown.
        /// </summary>
        IOlapViewModel DataSource { get; }
    }

    /// <summary>
    /// A pivot control that handles the items dragged from and dropped on its drop areas.
    /// </summary>
    internal interface IPivotItemDragDropHandler
    {
        /// <summary>
        /// Returns true if the item may be dragged.
        /// </summary>
        bool DragStart(PivotItemDragDropStartEventArgs args);

        /// <summary>
        /// Handles an item dropped on a part of the control.
        /// </summary>
        void Drop(PivotItemDragDropEventArgs args);
    }
}
