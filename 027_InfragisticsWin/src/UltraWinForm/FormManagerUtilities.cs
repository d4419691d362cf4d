using System;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// Helpers the form manager and its dock areas share.
	/// </summary>
	internal static class FormManagerUtilities
	{
		// The screen point packed in a mouse message's lParam (signed 16 bit x and y).
		internal static Point PointFromLParam( IntPtr lParam )
		{
			int value = unchecked( (int)lParam.ToInt64() );
			return new Point( (short)( value & 0xffff ), (short)( ( value >> 16 ) & 0xffff ) );
		}

		// Windows only: elsewhere (Mono) a NativeWindow assigned to a control's own window takes
		// its place in the handle table, so Control.FromHandle fails for that control; the
		// manager's subclassers (non-client painting and hit testing) are then not used and the
		// form keeps the frame the window manager gives it.
		internal static readonly bool CanSubclassWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

		internal static Control ControlFromHandle( IntPtr handle )
		{
			return Control.FromHandle( handle );
		}

		internal static Form GetMdiParent( Form form )
		{
			return null != form ? form.MdiParent : null;
		}

		internal static Control GetParent( Control control )
		{
			return null != control ? control.Parent : null;
		}

		// The manager draws its own caption on the glass frame only for a ribbon caption.
		internal static bool ShouldFormManagerRenderCustomGlassArea( FormDisplayStyle formDisplayStyle )
		{
			return formDisplayStyle == FormDisplayStyle.StandardWithRibbon;
		}

		// Throws a SecurityException when the code lacks the permissions.
		internal static void VerifyPermission( System.Security.PermissionSet permissions )
		{
			permissions.Demand();
		}

		// The element the mouse last entered may have been replaced: route the mouse position
		// again so that the element under it is the entered one.
		internal static void RefreshLastElementEntered( Control control )
		{
			IUltraControlElement controlElement = control as IUltraControlElement;
			if ( null == controlElement || !control.IsHandleCreated || !control.Visible )
				return;

			ControlUIElementBase mainElement = controlElement.MainUIElement;
			if ( null == mainElement || null == mainElement.LastElementEntered )
				return;

			Point pt = control.PointToClient( Control.MousePosition );
			mainElement.ProcessMouseMove( control, new MouseEventArgs( Control.MouseButtons, 0, pt.X, pt.Y, 0 ) );
		}
	}

	/// <summary>
	/// A NativeWindow on a control's window: Activate subclasses it (now, or when its handle is
	/// made), Deactivate releases it.
	/// </summary>
	internal class ControlNativeWindow : NativeWindow
	{
		private Control control;
		private bool active;

		internal ControlNativeWindow( Control control )
		{
			this.control = control;
			control.HandleCreated += new EventHandler( this.OnControlHandleCreated );
			control.HandleDestroyed += new EventHandler( this.OnControlHandleDestroyed );
		}

		internal Control Control { get { return this.control; } }

		public virtual void Activate()
		{
			this.active = FormManagerUtilities.CanSubclassWindows;
			if ( this.active && this.control.IsHandleCreated && this.Handle == IntPtr.Zero )
				this.AssignHandle( this.control.Handle );
		}

		public virtual void Deactivate()
		{
			this.active = false;
			if ( this.Handle != IntPtr.Zero )
				this.ReleaseHandle();
		}

		private void OnControlHandleCreated( object sender, EventArgs e )
		{
			if ( this.active && this.Handle == IntPtr.Zero )
				this.AssignHandle( this.control.Handle );
		}

		private void OnControlHandleDestroyed( object sender, EventArgs e )
		{
			if ( this.Handle != IntPtr.Zero )
				this.ReleaseHandle();
		}
	}
}
