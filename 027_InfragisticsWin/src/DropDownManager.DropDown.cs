using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public partial class DropDownManager
	{
		// The drop-down open for each owner control.
		private static readonly Dictionary<Control, OpenDropDown> openDropDowns = new Dictionary<Control, OpenDropDown>();
		private static int suspendCloseOnDeactivate;

		private class OpenDropDown
		{
			internal Form Form;
			internal Control DropDownControl;
			internal EventHandler CloseUp;
			internal Rectangle RequestedRect;
		}

		/// <summary>
		/// Shows dropDownControl for ownerControl at location (screen coordinates) with the given size, in a
		/// borderless window owned by the owner's form, without taking the focus from the owner unless
		/// activate. An open drop-down of the owner is closed first. closeUpHandler is called (with the
		/// drop-down control as sender) when it closes; the drop-down closes when its window is deactivated,
		/// unless SuspendCloseOnDeactivate holds it open.
		/// </summary>
		public static void DropDown( Control ownerControl, Control dropDownControl, Control messageFilterOwner, EventHandler closeUpHandler, Rectangle exclusionRect, Size size, Point location, bool activate )
		{
			if ( null == ownerControl || null == dropDownControl )
				throw new ArgumentNullException( null == ownerControl ? "ownerControl" : "dropDownControl" );

			if ( IsDroppedDown( ownerControl ) )
				CloseDropDown( ownerControl );

			Form form = shapedFormRequested ? new DropDownForm() : new DropDownFormBase();
			form.FormBorderStyle = FormBorderStyle.None;
			form.ShowInTaskbar = false;
			form.StartPosition = FormStartPosition.Manual;
			form.ControlBox = false;
			form.Text = string.Empty;
			form.Bounds = new Rectangle( location, size );
			dropDownControl.Dock = DockStyle.Fill;
			form.Controls.Add( dropDownControl );
			dropDownControl.Visible = true;

			OpenDropDown open = new OpenDropDown();
			open.Form = form;
			open.DropDownControl = dropDownControl;
			open.CloseUp = closeUpHandler;
			open.RequestedRect = new Rectangle( location, size );
			openDropDowns[ ownerControl ] = open;

			form.Deactivate += delegate
			{
				OpenDropDown current;
				if ( suspendCloseOnDeactivate == 0 && openDropDowns.TryGetValue( ownerControl, out current ) && current == open )
					CloseDropDown( ownerControl );
			};

			Form ownerForm = ownerControl.FindForm();
			if ( null != ownerForm && ownerForm != form )
				form.Owner = ownerForm;
			form.Show();
			form.Bounds = new Rectangle( location, size );
			if ( activate )
				form.Activate();
		}

		/// <summary>Moves and sizes the owner's open drop-down window.</summary>
		public static void ResetDropDownPositionAndSize( Control ownerControl, Rectangle bounds, Rectangle exclusionRect )
		{
			OpenDropDown open;
			if ( null != ownerControl && openDropDowns.TryGetValue( ownerControl, out open ) )
				open.Form.Bounds = bounds;
		}

		/// <summary>The working area of the screen the control is on, where its drop-downs open.</summary>
		public static Rectangle GetDropDownScreenRect( Control control )
		{
			return null != control ? Screen.FromControl( control ).WorkingArea : Screen.PrimaryScreen.WorkingArea;
		}

		/// <summary>Closes the owner's drop-down (if one is open) and calls its close-up handler.</summary>
		public static void CloseDropDown( Control ownerControl )
		{
			OpenDropDown open;
			if ( null == ownerControl || !openDropDowns.TryGetValue( ownerControl, out open ) )
				return;

			openDropDowns.Remove( ownerControl );

			// The drop-down control is the owner's to keep (it may be shown again): it leaves the window
			// before the window goes, hidden, so that a paint still queued for it (Mono) draws no closed drop-down.
			open.Form.Controls.Remove( open.DropDownControl );
			open.DropDownControl.Visible = false;
			open.Form.Hide();
			open.Form.Dispose();

			if ( null != open.CloseUp )
				open.CloseUp( open.DropDownControl, EventArgs.Empty );
		}

		/// <summary>The screen rectangle the owner's open drop-down was asked for; empty when none is open.</summary>
		public static Rectangle GetOriginalRequestedScreenRect( Control ownerControl )
		{
			OpenDropDown open;
			return null != ownerControl && openDropDowns.TryGetValue( ownerControl, out open ) ? open.RequestedRect : Rectangle.Empty;
		}

		/// <summary>Moves and sizes the owner's open drop-down window to the screen rectangle (nothing when none is open).</summary>
		public static void ResetDropDownPositionAndSize( Control ownerControl, Rectangle screenRect, Rectangle exclusionRect, bool activate )
		{
			OpenDropDown open;
			if ( null == ownerControl || !openDropDowns.TryGetValue( ownerControl, out open ) )
				return;
			screenRect = AdjustToDropDownPosition( open, screenRect, exclusionRect );
			open.RequestedRect = screenRect;
			open.Form.Bounds = screenRect;
			if ( activate )
				open.Form.Activate();
		}

		/// <summary>The control the owner has dropped down; null when none is open.</summary>
		public static Control GetCurrentDropDownControl( Control ownerControl )
		{
			OpenDropDown open;
			return null != ownerControl && openDropDowns.TryGetValue( ownerControl, out open ) ? open.DropDownControl : null;
		}

		/// <summary>Whether a drop-down is open for the control or one of the controls inside it.</summary>
		internal static bool ControlContainsCurrentOpenDropDownManager( Control control )
		{
			if ( null == control )
				return false;

			foreach ( Control owner in openDropDowns.Keys )
			{
				if ( owner == control || control.Contains( owner ) )
					return true;
			}
			return false;
		}

		/// <summary>Keeps open drop-downs from closing when their window is deactivated, until ResumeCloseOnDeactivate.</summary>
		public static void SuspendCloseOnDeactivate()
		{
			suspendCloseOnDeactivate++;
		}

		/// <summary>Undoes one SuspendCloseOnDeactivate.</summary>
		public static void ResumeCloseOnDeactivate()
		{
			if ( suspendCloseOnDeactivate > 0 )
				suspendCloseOnDeactivate--;
		}
	}
}
