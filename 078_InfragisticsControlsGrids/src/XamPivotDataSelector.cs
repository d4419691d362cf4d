using System.Windows;
using System.Windows.Controls;
using Infragistics.Controls.Grids.Primitives;
using Infragistics.DragDrop;
using Infragistics.Olap;

namespace Infragistics.Controls.Grids
{
    /// <summary>
    /// Lets the user place the items of a data source in its areas by dragging them between the
    /// drop areas of its template.
    /// </summary>
    public class XamPivotDataSelector : Control, IPivotViewModel, IPivotItemDragDropHandler
    {
        /// <summary>
        /// Identifies the <see cref="DataSource"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DataSourceProperty =
            DependencyProperty.Register("DataSource", typeof(IOlapViewModel), typeof(XamPivotDataSelector), new PropertyMetadata(null));

        /// <summary>
        /// Creates and initializes an instance of <see cref="XamPivotDataSelector"/>.
        /// </summary>
        public XamPivotDataSelector()
        {
            this.DefaultStyleKey = typeof(XamPivotDataSelector);
            this.AllowDrop = true;
        }

        /// <summary>
        /// The data source whose areas are edited.
        /// </summary>
        public IOlapViewModel DataSource
        {
            get { return (IOlapViewModel)this.GetValue(DataSourceProperty); }
            set { this.SetValue(DataSourceProperty, value); }
        }

        /// <summary>
        /// Sets up the drop areas of the template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            this.InitializeDropArea(this.GetTemplateChild("RowsDropArea") as FieldsDropAreaControl);
            this.InitializeDropArea(this.GetTemplateChild("ColumnsDropArea") as FieldsDropAreaControl);
            this.InitializeDropArea(this.GetTemplateChild("FiltersDropArea") as FieldsDropAreaControl);
        }

        /// <summary>
        /// Makes this selector the owner of a drop area, which then hands it its drags and drops;
        /// a null area is skipped.
        /// </summary>
        protected void InitializeDropArea(FieldsDropAreaControl dropArea)
        {
            if (dropArea != null)
            {
                dropArea.PivotViewModel = this;
            }
        }

        /// <summary>
        /// Called when an item is dropped on a part of the selector, before the default handling;
        /// set Handled on the args to skip it.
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
        /// An item dropped on the selector outside its drop areas is taken out of the areas.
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
    }
}
