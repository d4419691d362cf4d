using System.Collections.ObjectModel;
using System.Windows;

namespace Infragistics.DragDrop
{
    /// <summary>
    /// Holds the drag settings attached to elements.
    /// </summary>
    public static class DragDropManager
    {
        /// <summary>
        /// Identifies the DragSource attached property.
        /// </summary>
        public static readonly DependencyProperty DragSourceProperty =
            DependencyProperty.RegisterAttached("DragSource", typeof(DragSource), typeof(DragDropManager), new PropertyMetadata(null));

        /// <summary>
        /// Returns the drag settings of an element, attaching new ones on first use.
        /// </summary>
        public static DragSource GetDragSource(DependencyObject element)
        {
            DragSource source = (DragSource)element.GetValue(DragSourceProperty);

            if (source == null)
            {
                source = new DragSource();
                element.SetValue(DragSourceProperty, source);
            }

            return source;
        }
    }

    /// <summary>
    /// Drag settings of an element.
    /// </summary>
    public class DragSource
    {
        private readonly ObservableCollection<string> _dragChannels = new ObservableCollection<string>();

        /// <summary>
        /// Channels of the drop targets the element may be dropped on.
        /// </summary>
        public ObservableCollection<string> DragChannels
        {
            get { return _dragChannels; }
        }
    }
}
