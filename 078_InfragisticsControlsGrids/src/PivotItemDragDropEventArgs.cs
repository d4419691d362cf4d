using System;
using Infragistics.DragDrop;

namespace Infragistics.Controls.Grids
{
    /// <summary>
    /// Arguments of a pivot item dropped on a part of a pivot control.
    /// </summary>
    public class PivotItemDragDropEventArgs : EventArgs
    {
        /// <summary>
        /// Creates an instance of <see cref="PivotItemDragDropEventArgs"/> class.
        /// </summary>
        public PivotItemDragDropEventArgs(DragDropEventArgs dragDropEventArgs, PivotPartType pivotPartType)
        {
            this.DragDropEventArgs = dragDropEventArgs;
            this.PivotPartType = pivotPartType;
        }

        /// <summary>
        /// The drag and drop operation.
        /// </summary>
        public DragDropEventArgs DragDropEventArgs { get; private set; }

        /// <summary>
        /// The part the item was dropped on.
        /// </summary>
        public PivotPartType PivotPartType { get; private set; }

        /// <summary>
        /// Set when the drop has been dealt with, so the default handling is skipped.
        /// </summary>
        public bool Handled { get; set; }
    }

    /// <summary>
    /// Arguments of a pivot item starting to be dragged.
    /// </summary>
    public class PivotItemDragDropStartEventArgs : EventArgs
    {
        /// <summary>
        /// Creates an instance of <see cref="PivotItemDragDropStartEventArgs"/> class.
        /// </summary>
        public PivotItemDragDropStartEventArgs(DragDropEventArgs dragDropEventArgs, object pivotItem)
        {
            this.DragDropEventArgs = dragDropEventArgs;
            this.PivotItem = pivotItem;
        }

        /// <summary>
        /// The drag and drop operation.
        /// </summary>
        public DragDropEventArgs DragDropEventArgs { get; private set; }

        /// <summary>
        /// The item dragged.
        /// </summary>
        public object PivotItem { get; private set; }
    }
}
