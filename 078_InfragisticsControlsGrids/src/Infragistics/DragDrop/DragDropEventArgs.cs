using System;
using System.Windows;

namespace Infragistics.DragDrop
{
    /// <summary>
    /// Describes a drag and drop operation: the element dragged, the element under the drop and
    /// the data carried.
    /// </summary>
    public class DragDropEventArgs : EventArgs
    {
        /// <summary>
        /// Creates an instance of <see cref="DragDropEventArgs"/> class.
        /// </summary>
        public DragDropEventArgs(UIElement dragSource, UIElement dropTarget, object data)
        {
            this.DragSource = dragSource;
            this.DropTarget = dropTarget;
            this.Data = data;
        }

        /// <summary>
        /// The element being dragged.
        /// </summary>
        public UIElement DragSource { get; private set; }

        /// <summary>
        /// The element the data is dropped on; null while the drag has not been dropped.
        /// </summary>
        public UIElement DropTarget { get; private set; }

        /// <summary>
        /// The data carried by the drag.
        /// </summary>
        public object Data { get; private set; }
    }
}
