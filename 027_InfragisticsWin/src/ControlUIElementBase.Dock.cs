using System.Drawing;
using Infragistics.Win.Touch;

namespace Infragistics.Win
{
	public abstract partial class ControlUIElementBase
	{
		/// <summary>Gives the mouse capture to the element: it gets the moves and the up until the capture ends.</summary>
		public void CaptureMouseForElement( UIElement element )
		{
			this.captureElement = element;

			if ( null != this.control )
				this.control.Capture = true;
		}

		/// <summary>Ends a capture taken by an element.</summary>
		public void TerminateCapture()
		{
			this.captureElement = null;

			if ( null != this.control && this.control.Capture )
				this.control.Capture = false;
		}

		/// <summary>The element holding the mouse capture, or null.</summary>
		public UIElement ElementWithMouseCapture
		{
			get { return this.captureElement; }
		}

		/// <summary>An extent enlarged for touch when the control has touch metrics on.</summary>
		public int AdjustForTouchMode( int extent, bool adjustByWidth = true, int padding = 0 )
		{
			return TouchUtilities.AdjustForTouchMode( this.control, this.IsTouchEnabled, extent, adjustByWidth, padding );
		}

		/// <summary>A size enlarged for touch when the control has touch metrics on.</summary>
		public Size AdjustForTouchMode( Size size )
		{
			return TouchUtilities.AdjustForTouchMode( this.control, this.IsTouchEnabled, size );
		}

		private bool IsTouchEnabled
		{
			get { return null != this.control && TouchProviderManager.AreTouchMetricsEnabled( this.control ); }
		}
	}
}
