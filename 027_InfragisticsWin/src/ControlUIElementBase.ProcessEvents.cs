using System.Windows.Forms;

namespace Infragistics.Win
{
	public abstract partial class ControlUIElementBase
	{
		/// <summary>
		/// Creates the element for a control that does not pass its events on to its control elements
		/// (a plain Windows Forms control): the element takes the control's events named in eventsToProcess.
		/// </summary>
		protected ControlUIElementBase( Control control, IUltraControl ultraControl, ProcessEvent eventsToProcess )
			: this( control, ultraControl )
		{
			// A null control hooks nothing. A control that is an IControlElementEventProcessor is
			// skipped, so its events are not also taken here.
			if ( control == null || control is IControlElementEventProcessor )
				return;

			if ( ( eventsToProcess & ProcessEvent.Click ) != 0 ) control.Click += this.ProcessClick;
			if ( ( eventsToProcess & ProcessEvent.Disposed ) != 0 ) control.Disposed += this.ProcessDisposed;
			if ( ( eventsToProcess & ProcessEvent.DoubleClick ) != 0 ) control.DoubleClick += this.ProcessDoubleClick;
			if ( ( eventsToProcess & ProcessEvent.FontChanged ) != 0 ) control.FontChanged += this.ProcessFontChanged;
			if ( ( eventsToProcess & ProcessEvent.GotFocus ) != 0 ) control.GotFocus += this.ProcessGotFocus;
			// No reference to this lambda is kept, so it cannot be removed with -=. The
			// method-group handlers on the other lines can be removed.
			if ( ( eventsToProcess & ProcessEvent.KeyDown ) != 0 ) control.KeyDown += ( sender, e ) => this.ProcessKeyDown( e );
			if ( ( eventsToProcess & ProcessEvent.LostFocus ) != 0 ) control.LostFocus += this.ProcessLostFocus;
			if ( ( eventsToProcess & ProcessEvent.MouseDown ) != 0 ) control.MouseDown += this.ProcessMouseDown;
			if ( ( eventsToProcess & ProcessEvent.MouseEnter ) != 0 ) control.MouseEnter += this.ProcessMouseEnter;
			if ( ( eventsToProcess & ProcessEvent.MouseHover ) != 0 ) control.MouseHover += this.ProcessMouseHover;
			if ( ( eventsToProcess & ProcessEvent.MouseLeave ) != 0 ) control.MouseLeave += this.ProcessMouseLeave;
			if ( ( eventsToProcess & ProcessEvent.MouseMove ) != 0 ) control.MouseMove += this.ProcessMouseMove;
			if ( ( eventsToProcess & ProcessEvent.MouseUp ) != 0 ) control.MouseUp += this.ProcessMouseUp;
			if ( ( eventsToProcess & ProcessEvent.ParentChanged ) != 0 ) control.ParentChanged += this.ProcessParentChanged;
			if ( ( eventsToProcess & ProcessEvent.Resize ) != 0 ) control.Resize += this.ProcessResize;
			if ( ( eventsToProcess & ProcessEvent.VisibleChanged ) != 0 ) control.VisibleChanged += this.ProcessVisibleChanged;
		}
	}
}
