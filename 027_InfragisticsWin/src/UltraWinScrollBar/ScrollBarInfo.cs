using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// The model of a scroll bar that a control draws among its own elements: its range, its
	/// position and the Scroll event raised when the user scrolls it.
	/// </summary>
	public class ScrollBarInfo : IDisposable
	{
		#region Member Variables

		private Control owningControl;
		private Orientation orientation;
		private AppearancesCollection appearances;
		private ScrollBarLook scrollBarLook;

		private int minimum;
		private int maximum = 100;
		private int largeChange = 10;
		private int smallChange = 1;
		private int value;
		private bool enabled = true;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// Creates the scroll bar info of the given orientation for a control.
		/// </summary>
		/// <param name="owningControl">The control that shows the scroll bar.</param>
		/// <param name="orientation">Horizontal or vertical.</param>
		/// <param name="appearances">The appearances the scroll bar's look may refer to, or null.</param>
		public ScrollBarInfo( Control owningControl, Orientation orientation, AppearancesCollection appearances )
		{
			this.owningControl = owningControl;
			this.orientation = orientation;
			this.appearances = appearances;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>Horizontal or vertical.</summary>
		public Orientation Orientation
		{
			get { return this.orientation; }
		}

		/// <summary>The smallest value of the scroll range.</summary>
		public int Minimum
		{
			get { return this.minimum; }
			set { this.minimum = value; }
		}

		/// <summary>The largest value of the scroll range.</summary>
		public int Maximum
		{
			get { return this.maximum; }
			set { this.maximum = value; }
		}

		/// <summary>The amount a page scroll moves; also the size of the visible part.</summary>
		public int LargeChange
		{
			get { return this.largeChange; }
			set { this.largeChange = value; }
		}

		/// <summary>The amount a line scroll moves.</summary>
		public int SmallChange
		{
			get { return this.smallChange; }
			set { this.smallChange = value; }
		}

		/// <summary>
		/// The largest value the thumb can be dragged to: the last value at which a whole page
		/// (LargeChange) still fits within Maximum, and never below Minimum.
		/// </summary>
		public int MaximumDragValue
		{
			get { return Math.Max( this.minimum, this.maximum - Math.Max( this.largeChange, 1 ) + 1 ); }
		}

		/// <summary>The position of the thumb; a change raises <see cref="ValueChanged"/>.</summary>
		public int Value
		{
			get { return this.value; }
			set
			{
				if ( value == this.value )
					return;

				this.value = value;
				this.OnValueChanged( EventArgs.Empty );
			}
		}

		/// <summary>False while the scroll bar takes no input.</summary>
		public bool Enabled
		{
			get { return this.enabled; }
			set { this.enabled = value; }
		}

		/// <summary>Whether the scroll bar takes input: it is enabled and has a range to scroll.</summary>
		public bool EnabledResolved
		{
			get { return this.enabled && this.Maximum > this.Minimum; }
		}

		/// <summary>True while the user drags the thumb; no element of this model drags it, so false.</summary>
		public bool IsThumbInDrag
		{
			get { return false; }
		}

		/// <summary>The look of the scroll bar; null until one is assigned.</summary>
		public ScrollBarLook ScrollBarLook
		{
			get { return this.scrollBarLook; }
			set { this.scrollBarLook = value; }
		}

		/// <summary>The look of the scroll bar if one was assigned, without creating one.</summary>
		public ScrollBarLook GetScrollBarLookIfAllocated()
		{
			return this.scrollBarLook;
		}

		#endregion //Properties

		#region Events

		/// <summary>Raised when the scroll bar is scrolled.</summary>
		public event ScrollEventHandler Scroll;

		/// <summary>Raised when <see cref="Value"/> changes.</summary>
		public event EventHandler ValueChanged;

		/// <summary>Raises the <see cref="ValueChanged"/> event.</summary>
		protected virtual void OnValueChanged( EventArgs e )
		{
			EventHandler handler = this.ValueChanged;

			if ( handler != null )
				handler( this, e );
		}

		/// <summary>Raises the <see cref="Scroll"/> event.</summary>
		protected virtual void OnScroll( ScrollEventArgs e )
		{
			ScrollEventHandler handler = this.Scroll;

			if ( handler != null )
				handler( this, e );
		}

		#endregion //Events

		#region Dispose

		/// <summary>Drops the event handlers and the references to the control.</summary>
		public void Dispose()
		{
			this.Scroll = null;
			this.ValueChanged = null;
			this.owningControl = null;
			this.appearances = null;
			this.scrollBarLook = null;
		}

		#endregion //Dispose
	}
}
