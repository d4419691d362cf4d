using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Infragistics.Controls.Grids.Primitives
{
    /// <summary>
    /// A place between the items of a drop area where a dragged item can be dropped.
    /// </summary>
    public interface IItemSeparator
    {
        /// <summary>
        /// The index an item dropped here is inserted at.
        /// </summary>
        int DropIndex { get; }

        /// <summary>
        /// Hides the separator.
        /// </summary>
        void Hide();
    }

    /// <summary>
    /// A separator between the items of a drop area, shown while an item is dragged over it.
    /// </summary>
    public class ItemSeparatorBase : Control, IItemSeparator
    {
        /// <summary>
        /// Creates and initializes a new instance of the <see cref="ItemSeparatorBase"/> class.
        /// </summary>
        public ItemSeparatorBase()
        {
            this.DefaultStyleKey = typeof(ItemSeparatorBase);
            this.AllowDrop = true;
            this.Opacity = 0;
        }

        /// <summary>
        /// The index an item dropped here is inserted at.
        /// </summary>
        public int DropIndex { get; set; }

        /// <summary>
        /// Hides the separator.
        /// </summary>
        public void Hide()
        {
            this.Opacity = 0;
        }

        /// <summary>
        /// Shows the separator while an item is dragged over it.
        /// </summary>
        protected override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);
            this.Opacity = 1;
        }

        /// <summary>
        /// Hides the separator when the drag leaves it.
        /// </summary>
        protected override void OnDragLeave(DragEventArgs e)
        {
            base.OnDragLeave(e);
            this.Hide();
        }

        /// <summary>
        /// Returns the first element of type T below the given one in the visual tree, depth
        /// first; null if there is none or the element is null.
        /// </summary>
        public static T GetVisualChild<T>(DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
            {
                return null;
            }

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                T result = child as T ?? GetVisualChild<T>(child);
                if (result != null)
                {
                    return result;
                }
            }

            return null;
        }
    }

    /// <summary>
    /// Finds the separator under a drop.
    /// </summary>
    public static class ItemsSeparatorProvider
    {
        /// <summary>
        /// Returns the separator that is the element or holds it, looking no further than the
        /// drop area; null if there is none.
        /// </summary>
        public static IItemSeparator GetSeparator(UIElement element)
        {
            DependencyObject current = element;

            while (current != null && !(current is FieldsDropAreaControl))
            {
                IItemSeparator separator = current as IItemSeparator;
                if (separator != null)
                {
                    return separator;
                }

                current = VisualTreeHelper.GetParent(current);
            }

            return null;
        }
    }
}
