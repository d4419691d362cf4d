using System;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabbedMdi
{

		/// <summary>
		/// Summary description for MdiParentSubclasser.
		/// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity]
        [System.Security.SecurityCritical]
        internal class MdiParentSubclasser : System.Windows.Forms.NativeWindow, IMdiParentWindow
        {
            /// <summary>
            /// Window message sent to the MDI frame when arrow-key menu navigation wraps past the
            /// end of a menu; lParam points to an MDINEXTMENU structure that the handler may
            /// rewrite.
            /// </summary>
            private const int WM_NEXTMENU = 531;

            // We need to keep a reference to UltraTabbedMdiManager so that when form closed,
            // we can unwire the events so that the TabbedMdiManager can get disposed. 
            // Otherwise we end up with a memory leak i.e. the UltraTabbedMdiManage would never
            // get garbage collected, not even after GC.Collect is called in the middle of 
            // the app, in our unit tests, after a form has been closed. This is because the
            // mdi client (ViewArea), mdi tabs (TabGroupStack) and other controls remain
            // disposed as long as the parent form doesn't get closed. (or most likely even
            // after the parent form gets closed because of any other references maintained.
            //
            private UltraTabbedMdiManager manager;

            internal MdiParentSubclasser( UltraTabbedMdiManager mdiManager )
            {
                this.manager = mdiManager;
            }

            protected override void WndProc(ref System.Windows.Forms.Message m)
            {
                UltraTabbedMdiManager mgr = this.manager;
                if ( null == mgr )
                {
                    base.WndProc(ref m);
                    return;
                }
				
                if ( !( ( m.Msg == WM_NEXTMENU ) && mgr.Enabled && null != mgr.MdiParent && null != mgr.MdiParent.ActiveMdiChild ) )
                {
                    base.WndProc(ref m);
                    return;
                }

                Form activeChild = mgr.MdiParent.ActiveMdiChild;
                if ( null == activeChild || !activeChild.IsHandleCreated )
                {
                    base.WndProc(ref m);
                    return;
                }
				
                // Default processing runs first so the structure at lParam is filled in before it
                // is read and possibly adjusted below.
                base.WndProc( ref m );

                IntPtr hwnd = activeChild.Handle;
                NativeWindowMethods.MDINEXTMENU menu =
                    (NativeWindowMethods.MDINEXTMENU)System.Runtime.InteropServices.Marshal.PtrToStructure(m.LParam,
                    typeof( NativeWindowMethods.MDINEXTMENU ) );

                // Only acts when default processing chose the active child's window as the next
                // menu owner and supplied a menu to switch to.
                if ( menu.hwndNext == hwnd && menu.hmenuNext != IntPtr.Zero )
                {
                    IntPtr hmenuSystemMenu = NativeWindowMethods.GetSystemMenu( hwnd, false );
                    // When that menu is the child's system menu, hwndNext is cleared and the same
                    // menu becomes hmenuIn, then default processing runs again on the rewritten
                    // structure so navigation stays on it.
                    if ( hmenuSystemMenu == menu.hmenuNext )
                    {
                        menu.hmenuIn = menu.hmenuNext;
                        menu.hwndNext = IntPtr.Zero;
                        // The third argument asks the marshaller to release the old contents at
                        // lParam before the structure is written back in place.
                        System.Runtime.InteropServices.Marshal.StructureToPtr( menu, m.LParam, true );
                        base.WndProc( ref m );
                    }
                }
            }

            /// <summary>
            /// Dropping the reference is the whole unhook; from then on WndProc passes every
            /// message straight to default processing.
            /// </summary>
            private void Unhook()
            {
				this.manager = null;
            }

			private bool IsManagerEnabled 
			{
				get
				{
					return null != this.manager && this.manager.Enabled;
				}
			}

			void IMdiParentWindow.Unsubclass()
			{
				this.Unhook();
			}

			bool IMdiParentWindow.IsActive
			{
				get
				{
					return null != this.manager;
				}
			}

			IntPtr IMdiParentWindow.Handle
			{
				get
				{
					return this.Handle;
				}
			}

			/// <summary>
			/// Returns true when this window already serves the given parent handle, adopting the
			/// manager if needed; returns false for null arguments or a different window handle.
			/// </summary>
			bool IMdiParentWindow.Activate( UltraTabbedMdiManager manager, Form mdiParent )
			{
				if ( null == mdiParent || null == manager )
					return false;

				if ( this.manager == manager && mdiParent.Handle == this.Handle )
					return true;

				if ( this.Handle != mdiParent.Handle )
					return false;
	
				this.manager = manager;
				return true;
			}
        }
    
	}
