using System.Windows;
using System.Windows.Controls;
using Infragistics.Olap.Data;

namespace Infragistics.Controls.Grids.Primitives
{
    /// <summary>
    /// This class defines a control that can be places in custom grouping selectors to hold rows grouping fields.
    /// </summary>
    public class RowGroupsFieldDropAreaControl : RowsFieldDropAreaControl
    {
        /// <summary>
        /// Kept so the inner panel found during measure can get the grid layout.
        /// </summary>
        RowHeaderAlignPanel panel;
        /// <summary>
        /// Creates an initializes a new instance of the <see cref="RowGroupsFieldDropAreaControl"/> class.
        /// </summary>
        public RowGroupsFieldDropAreaControl()
        {
            this.DefaultStyleKey = typeof(RowGroupsFieldDropAreaControl);
        }

        /// <summary>
        /// When overridden in a derived class, participates in rendering operations that are directed by the layout system. The measuring pass measures each child element to determine a relative position for layout. 
        /// </summary>
        /// <param name="availableSize">The available size that the parent element can give to the child elements.</param>
        /// <returns>
        /// The size that this element determines it needs during layout, based on its calculations of child element sizes.
        /// </returns>
        protected override System.Windows.Size MeasureOverride(System.Windows.Size availableSize)
        {
            Size desiredSize =  base.MeasureOverride(availableSize);
            ItemsPresenter element = ItemSeparatorBase.GetVisualChild<ItemsPresenter>(this);
            // The panel is looked up on every measure, since the template may only be applied at
            // this point; its layout is set after the base measure has run.
            this.panel = ItemSeparatorBase.GetVisualChild<RowHeaderAlignPanel>(element);
            if (panel != null)
            {
                panel.GridLayout = this.Grid.GridLayout;
            }

            return desiredSize;
        }
    }
}
