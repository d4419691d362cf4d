using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Shows the docking indicators while a pane is dragged: one at the middle of each side of the
	/// host; the indicator under the mouse lights up and tells where a drop docks the pane.
	/// Where the system has layered windows the indicators are drawn with per-pixel alpha, else
	/// they are plain windows shaped by their regions.
	/// </summary>
	internal class DockingIndicatorManager : IDisposable
	{
		/// <summary>The gap between an indicator and the side of the host it is at.</summary>
		private const int EdgeMargin = 8;

		private UltraDockManager dockManager;
		private List<DockingIndicatorFormUntrusted> forms = new List<DockingIndicatorFormUntrusted>();
		private Point currentMousePosition;
		private bool isShowing;

		internal DockingIndicatorManager( UltraDockManager dockManager )
		{
			this.dockManager = dockManager;
		}

		internal UltraDockManager DockManager
		{
			get { return this.dockManager; }
		}

		/// <summary>The screen position of the mouse the indicators hit-test (the last one the drag reported).</summary>
		internal Point CurrentMousePosition
		{
			get { return this.currentMousePosition; }
		}

		internal DockingIndicatorFormUntrusted[] Forms
		{
			get { return this.forms.ToArray(); }
		}

		/// <summary>True on Windows when layered windows are there; elsewhere the indicators take the plain window path.</summary>
		private static bool UseLayeredForms
		{
			get { return Environment.OSVersion.Platform == PlatformID.Win32NT && DockingIndicatorForm.LayeredWindowsSupported; }
		}

		/// <summary>
		/// True while the indicators are being shown: a window system that activates a shown window
		/// takes the focus from the dragged pane then, which must not cancel the drag.
		/// </summary>
		internal bool IsShowing
		{
			get { return this.isShowing; }
		}

		/// <summary>Shows the side indicators of the host; the host's form keeps (or gets back) the activation.</summary>
		internal void Show()
		{
			if ( this.forms.Count > 0 || null == this.dockManager.HostControl )
				return;

			this.isShowing = true;
			try
			{
				this.ShowForms();
			}
			finally
			{
				this.isShowing = false;
			}
		}

		private void ShowForms()
		{

			Control host = this.dockManager.HostControl;
			Rectangle client = host.RectangleToScreen( host.ClientRectangle );

			foreach ( DockingIndicatorPosition position in new DockingIndicatorPosition[] { DockingIndicatorPosition.Left, DockingIndicatorPosition.Right, DockingIndicatorPosition.Top, DockingIndicatorPosition.Bottom } )
			{
				DockingIndicatorFormUntrusted form = UseLayeredForms
					? new DockingIndicatorForm( this, position, null )
					: new DockingIndicatorFormUntrusted( this, position, null );

				Size size = form.Size;
				Point location;
				switch ( position )
				{
					case DockingIndicatorPosition.Left:
						location = new Point( client.Left + EdgeMargin, client.Top + ( client.Height - size.Height ) / 2 );
						break;
					case DockingIndicatorPosition.Right:
						location = new Point( client.Right - EdgeMargin - size.Width, client.Top + ( client.Height - size.Height ) / 2 );
						break;
					case DockingIndicatorPosition.Top:
						location = new Point( client.Left + ( client.Width - size.Width ) / 2, client.Top + EdgeMargin );
						break;
					default:
						location = new Point( client.Left + ( client.Width - size.Width ) / 2, client.Bottom - EdgeMargin - size.Height );
						break;
				}

				form.Location = location;
				Form hostForm = host.FindForm();
				if ( null != hostForm )
					form.Owner = hostForm;

				form.Show();
				this.forms.Add( form );
			}

			Form owner = host.FindForm();
			if ( null != owner && Form.ActiveForm != owner )
				owner.Activate();
		}

		/// <summary>The mouse moved to the screen point: the indicators light up or go dark.</summary>
		internal void MouseMove( Point screenPoint )
		{
			this.currentMousePosition = screenPoint;

			foreach ( DockingIndicatorFormUntrusted form in this.forms )
				form.ProcessMouseMove();
		}

		/// <summary>Where a drop at the current mouse position docks the pane.</summary>
		internal DockTarget DockTarget
		{
			get
			{
				foreach ( DockingIndicatorFormUntrusted form in this.forms )
				{
					if ( !form.IsHottrackingAllowed )
						continue;

					DockTarget target = form.DockTarget;
					if ( target != DockTarget.Floating )
						return target;
				}

				return DockTarget.Floating;
			}
		}

		/// <summary>Only shown indicators take part in the hit testing.</summary>
		internal bool CanIndicatorParticipate( DockingIndicatorFormUntrusted form )
		{
			return form.Visible && !form.IsDisposed;
		}

		/// <summary>
		/// Called before an indicator paints. The drag draws no frame over the screen (the pane's
		/// own window stays where it is until the drop), so there is nothing to take off first.
		/// </summary>
		internal void BeforeIndicatorFormPaint()
		{
		}

		/// <summary>Called after an indicator painted; nothing to put back (see <see cref="BeforeIndicatorFormPaint"/>).</summary>
		internal void AfterIndicatorFormPaint()
		{
		}

		/// <summary>Closes the indicators.</summary>
		public void Dispose()
		{
			foreach ( DockingIndicatorFormUntrusted form in this.forms )
				form.Dispose();

			this.forms.Clear();
		}
	}
}
