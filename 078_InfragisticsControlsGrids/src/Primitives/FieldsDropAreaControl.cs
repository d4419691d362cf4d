using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Infragistics.DragDrop;

namespace Infragistics.Controls.Grids.Primitives
{
    /// <summary>
    /// Shows the items of one area of a data source as <see cref="FieldItemControl"/>s; items are
    /// dragged from it and dropped on it.
    /// </summary>
    public class FieldsDropAreaControl : ItemsControl
    {
        private IPivotViewModel _pivotViewModel;
        private string _dropChannel;

        /// <summary>
        /// Creates and initializes a new instance of the <see cref="FieldsDropAreaControl"/> class.
        /// </summary>
        public FieldsDropAreaControl()
        {
            this.DefaultStyleKey = typeof(FieldsDropAreaControl);
            this.AllowDrop = true;
        }

        /// <summary>
        /// The area of the data source the control shows.
        /// </summary>
        public PivotPartType DropTargetType { get; set; }

        /// <summary>
        /// The drag channel items must have to be dropped here; by default the name of
        /// <see cref="DropTargetType"/>.
        /// </summary>
        public string DropChannel
        {
            get { return _dropChannel ?? this.DropTargetType.ToString(); }
            set { _dropChannel = value; }
        }

        /// <summary>
        /// The pivot control owning the area: the one set, or else the nearest one holding it.
        /// </summary>
        public IPivotViewModel PivotViewModel
        {
            get
            {
                if (_pivotViewModel != null)
                {
                    return _pivotViewModel;
                }

                DependencyObject parent = VisualTreeHelper.GetParent(this);
                while (parent != null && !(parent is IPivotViewModel))
                {
                    parent = VisualTreeHelper.GetParent(parent);
                }

                return parent as IPivotViewModel;
            }
            set { _pivotViewModel = value; }
        }

        /// <summary>
        /// Returns a new <see cref="FieldItemControl"/>.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new FieldItemControl();
        }

        /// <summary>
        /// Makes this control the owner of a field container.
        /// </summary>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);

            FieldItemControl field = element as FieldItemControl;
            if (field != null)
            {
                field.Owner = this;
            }
        }

        /// <summary>
        /// Hands an item dropped here to the owning pivot control, if the item's drag channels
        /// take in this area.
        /// </summary>
        protected override void OnDrop(DragEventArgs e)
        {
            base.OnDrop(e);

            FieldItemControl source = e.Data.GetData(typeof(FieldItemControl)) as FieldItemControl;
            IPivotItemDragDropHandler handler = this.PivotViewModel as IPivotItemDragDropHandler;

            if (source == null || handler == null || !DragDropManager.GetDragSource(source).DragChannels.Contains(this.DropChannel))
            {
                return;
            }

            UIElement dropTarget = e.OriginalSource as UIElement ?? this;
            handler.Drop(new PivotItemDragDropEventArgs(new DragDropEventArgs(source, dropTarget, source.Content), this.DropTargetType));
            e.Handled = true;
        }

        /// <summary>
        /// Starts dragging a field if the owning pivot control lets it.
        /// </summary>
        internal void StartDrag(FieldItemControl field)
        {
            IPivotItemDragDropHandler handler = this.PivotViewModel as IPivotItemDragDropHandler;
            if (handler == null)
            {
                return;
            }

            PivotItemDragDropStartEventArgs args = new PivotItemDragDropStartEventArgs(new DragDropEventArgs(field, null, field.Content), field.Content);
            if (handler.DragStart(args))
            {
                System.Windows.DragDrop.DoDragDrop(field, new DataObject(typeof(FieldItemControl), field), DragDropEffects.Move);
            }
        }
    }

    /// <summary>
    /// The drop area of the rows.
    /// </summary>
    public class RowsFieldDropAreaControl : FieldsDropAreaControl
    {
        /// <summary>
        /// Creates and initializes a new instance of the <see cref="RowsFieldDropAreaControl"/> class.
        /// </summary>
        public RowsFieldDropAreaControl()
        {
            this.DefaultStyleKey = typeof(RowsFieldDropAreaControl);
            this.DropTargetType = PivotPartType.Rows;
        }

        /// <summary>
        /// The pivot grid owning the area; null when the owner is not a grid.
        /// </summary>
        public XamPivotGrid Grid
        {
            get { return this.PivotViewModel as XamPivotGrid; }
        }
    }
}
