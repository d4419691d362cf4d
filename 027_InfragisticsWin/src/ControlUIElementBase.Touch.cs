using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public abstract partial class ControlUIElementBase
	{
		private float zoomFactor = 1f;

		/// <summary>The zoom factor of the control, as the control sets it; a change lays the elements out again.</summary>
		public float ZoomFactor
		{
			get { return this.zoomFactor; }
			set
			{
				if ( this.zoomFactor == value )
					return;

				this.zoomFactor = value;
				this.DirtyChildElements( true );
			}
		}

		/// <summary>Called when a touch provider is registered or unregistered for the control.</summary>
		protected internal virtual void OnTouchProviderRegistrationChanged()
		{
		}

		/// <summary>Called when the touch state of the control's touch provider changes.</summary>
		protected internal virtual void OnTouchProviderStateChange()
		{
		}

		/// <summary>
		/// The accessible object at a point in screen coordinates: that of the element under the
		/// point (an element that is no accessible object of its own gives its parent's).
		/// </summary>
		public AccessibleObject HitTest( int x, int y )
		{
			Control control = this.Control;
			if ( null == control )
				return null;

			UIElement element = this.ElementFromPoint( control.PointToClient( new Point( x, y ) ) );
			return null != element ? element.AccessibilityInstanceResolved : null;
		}
	}
}
