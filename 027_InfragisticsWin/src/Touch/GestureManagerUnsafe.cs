using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Touch
{
	/// <summary>
	/// Takes the touch messages of a control's window: where the machine offers gestures it hooks a
	/// <see cref="GestureNativeWindow"/> to the control's handle, asks the control (or its consumer) which
	/// gestures it takes at a point and raises the gesture events. Without gestures (here: no digitizer,
	/// or not Windows) no window is hooked and the control gets its plain mouse messages.
	/// </summary>
	internal class GestureManagerUnsafe : IDisposable
	{
		private Control control;
		private IGestureConsumer consumer;
		private GestureNativeWindow window;
		private Point origin;
		private bool flickPending;

		/// <summary>Takes the touch messages of the control, raising its gesture events through the consumer (or the control when null).</summary>
		internal GestureManagerUnsafe( Control control, IGestureConsumer consumer )
		{
			this.control = control;
			this.consumer = consumer;

			if ( TouchSupportLevel.None != GestureManager.TouchSupportLevel )
			{
				if ( control.IsHandleCreated )
					this.AttachWindow( control, EventArgs.Empty );
				control.HandleCreated += new EventHandler( this.AttachWindow );
			}
		}

		private void AttachWindow( object sender, EventArgs e )
		{
			if ( null != this.window )
				this.window.ReleaseHandle();
			this.window = new GestureNativeWindow( this.control.Handle, this );
		}

		/// <summary>The window hooked to the control's handle; null where the machine has no touch input.</summary>
		internal GestureNativeWindow Window { get { return this.window; } }

		/// <summary>The control whose messages are taken.</summary>
		internal Control Control { get { return this.control; } }

		/// <summary>The object that takes the gesture events in place of the control; null for the control itself.</summary>
		internal IGestureConsumer Consumer { get { return this.consumer; } }

		/// <summary>Where (in screen coordinates) the last touch went down.</summary>
		internal Point Origin { get { return this.origin; } }

		/// <summary>Whether a touch went down and may still end in a flick.</summary>
		internal bool IsFlickPending { get { return this.flickPending; } }

		/// <summary>A key, a gesture or a real mouse action: no flick follows.</summary>
		internal void CancelFlick()
		{
			this.flickPending = false;
		}

		/// <summary>A flick: the control has no flick handling of its own, so the system's (scrolling) runs.</summary>
		internal bool ProcessFlick( ref TouchSupport.FlickData flick )
		{
			this.flickPending = false;
			return false;
		}

		/// <summary>A touch went down (as a simulated mouse down): a flick may follow; the mouse message still goes on.</summary>
		internal bool OnSimulatedMouseDown( Point screenPos )
		{
			this.origin = screenPos;
			this.flickPending = true;
			return false;
		}

		/// <summary>A touch moved; the mouse message goes on.</summary>
		internal bool OnSimulatedMouseMove( Point screenPos )
		{
			return false;
		}

		/// <summary>A touch went up; the mouse message goes on.</summary>
		internal bool OnSimulatedMouseUp( Point screenPos )
		{
			return false;
		}

		/// <summary>The control lost the focus: a pending flick is dropped.</summary>
		internal void OnLostFocus()
		{
			this.CancelFlick();
		}

		/// <summary>
		/// Asks the control (or its consumer) which gestures it takes at the screen point; true when the
		/// event was raised.
		/// </summary>
		internal bool GestureQueryStatus( Point screenPos, out GestureQueryStatusEventArgs args, bool canceled )
		{
			args = null;
			if ( null == this.control || canceled )
				return false;

			args = new GestureQueryStatusEventArgs( this.control, this.control.PointToClient( screenPos ) );
			UltraControlBase.RaiseGestureEvent( this.control, this.consumer, GestureEventIds.GestureQueryStatus, args );
			return true;
		}

		/// <summary>Raises the event of the gesture message; true when a handler took it.</summary>
		internal bool ProcessGesture( ref TouchSupport.GESTUREINFO info, bool canceled )
		{
			if ( null == this.control )
				return false;

			this.CancelFlick();
			GestureEventArgs args;
			UltraControlBase.RaiseGestureInternal( this.control, this.consumer, ref info, canceled, this.control.PointToScreen( Point.Empty ), out args );
			return null != args && args.Handled;
		}

		public void Dispose()
		{
			if ( null != this.control )
				this.control.HandleCreated -= new EventHandler( this.AttachWindow );
			if ( null != this.window )
				this.window.ReleaseHandle();
			this.window = null;
			this.control = null;
			this.consumer = null;
		}
	}
}
