using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Infragistics.Controls.Grids.Primitives
{
    /// <summary>
    /// Shows one item of a <see cref="FieldsDropAreaControl"/>; dragging it with the left mouse
    /// button moves the item.
    /// </summary>
    public class FieldItemControl : ContentControl
    {
        private Point? _dragStart;

        /// <summary>
        /// Creates and initializes a new instance of the <see cref="FieldItemControl"/> class.
        /// </summary>
        public FieldItemControl()
        {
            this.DefaultStyleKey = typeof(FieldItemControl);
        }

        /// <summary>
        /// The drop area holding the field.
        /// </summary>
        public FieldsDropAreaControl Owner { get; internal set; }

        /// <summary>
        /// Notes where a drag may start.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            _dragStart = e.GetPosition(this);
        }

        /// <summary>
        /// Starts the drag once the mouse has moved far enough with the button down.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (_dragStart == null || e.LeftButton != MouseButtonState.Pressed)
            {
                _dragStart = null;
                return;
            }

            Vector moved = e.GetPosition(this) - _dragStart.Value;
            if (Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance && Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance)
            {
                return;
            }

            _dragStart = null;
            if (this.Owner != null)
            {
                this.Owner.StartDrag(this);
            }
        }
    }

    /// <summary>
    /// Shows a filter item of a <see cref="FieldsDropAreaControl"/>.
    /// </summary>
    public class FilterFieldItemControl : FieldItemControl
    {
        /// <summary>
        /// Creates and initializes a new instance of the <see cref="FilterFieldItemControl"/> class.
        /// </summary>
        public FilterFieldItemControl()
        {
            this.DefaultStyleKey = typeof(FilterFieldItemControl);
        }
    }
}
