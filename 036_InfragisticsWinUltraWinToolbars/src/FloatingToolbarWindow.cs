using System;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Hosts a toolbar that is floating within the parent container
	/// </summary>
	public sealed class FloatingToolbarWindow : FloatingToolbarWindowBase
	{
		#region Private Constants

		private const int WM_MOUSEACTIVATE = 0x0021;
		private const int MA_NOACTIVATE = 0x0003;
		/// <summary>
		/// Defined next to MA_NOACTIVATE but not used below.
		/// </summary>
		private const int MA_NOACTIVATEANDEAT = 0x0004;

		#endregion Private Constants

		#region Constructor

		internal FloatingToolbarWindow(UltraToolbar toolbar) : base(toolbar)
		{
		}
		#endregion Constructor

		#region CreateParams
		/// <summary>
		/// Gets the creation parameters, marking the window as a tool window.
		/// </summary>
		protected override CreateParams CreateParams
		{
			[SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode ) ]
			[SecurityPermission(SecurityAction.InheritanceDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
			get
			{
				CreateParams createParams = base.CreateParams;
				// As a tool window the form stays off the taskbar and out of the Alt+Tab list.
				createParams.ExStyle |= 0x00000080; //WS_EX_TOOLWINDOW;
				return createParams;
			}
		}
		#endregion CreateParams

		#region IsFullTrust
        /// <summary>
        /// Indicates whether the library is running in full trust environment.
        /// </summary>
        protected override bool IsFullTrust
        {
            get
            {
                return true;
            }
        }
		#endregion IsFullTrust

		#region ProcessDialogKey

		[UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
		protected override bool ProcessDialogKey( System.Windows.Forms.Keys keyData )
		{
			// Pass Alt+F4 key to owner
			//
			if ((int)keyData == (int)(Keys.Alt | Keys.F4))
			{
				Form owner = this.Owner;
				if ( owner != null )
					NativeWindowMethods.CloseForm( this.Owner );

				return true;
			}

			return base.ProcessDialogKey( keyData );
		}
		#endregion ProcessDialogKey

		#region WndProc

		[SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			switch (m.Msg) 
			{
				case 28: //WM_ACTIVATEAPP
					// Sometimes repainting can happen before the SyncAssociateObjectsVisibleState
					// is called and it may cause wrong state to be drawn.
					//
					if ( null != this.ToolbarsManager )
						BeginInvoke( new MethodInvoker(this.ToolbarsManager.SyncAssociatedObjectsVisibleState) );

					break;
				case WM_MOUSEACTIVATE:
					#region MOUSEACTIVATE
					// Clicking the window does not activate it, so focus stays in the owner form
					// while the toolbar is used.
					m.Result = (IntPtr) MA_NOACTIVATE;
					return;
				#endregion MOUSEACTIVATE
				case NativeWindowMethods.WM_GETMINMAXINFO:
					#region WM_GETMINMAXINFO
				{
					// Let the form do its thing first
					//
					base.WndProc (ref m);

					// Now set the min/max track sizes if we have to
					//
					NativeWindowMethods.MINMAXINFO	minMax	= 
						(NativeWindowMethods.MINMAXINFO)System.Runtime.InteropServices.Marshal.PtrToStructure(m.LParam, typeof( NativeWindowMethods.MINMAXINFO ) );

					Size minSize = this.Toolbar.GetMinimumFloatingSize();

					minMax.ptMinTrackSize = new NativeWindowMethods.POINT( minSize.Width, minSize.Height );

					System.Runtime.InteropServices.Marshal.StructureToPtr (minMax, m.LParam, true );

					// Zero result tells Windows the message was handled; returning here stops
					// base.WndProc from running a second time.
					m.Result = IntPtr.Zero;
					return;
				}
				#endregion WM_GETMINMAXINFO
			}
			base.WndProc(ref m);
		} 
		#endregion WndProc

	}
}
