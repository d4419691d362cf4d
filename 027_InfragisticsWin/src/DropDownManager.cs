using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Shows controls as drop downs. (Only what the built code calls so far.)
	/// </summary>
	public partial class DropDownManager
	{
		private DropDownManager()
		{
		}

		/// <summary>
		/// True when the window <paramref name="hwnd"/> is <paramref name="control"/> or one of the
		/// controls inside it, or a form (such as a drop down) owned by it.
		/// </summary>
		internal static bool IsChildControl( Control control, IntPtr hwnd )
		{
			if ( null == control || hwnd == IntPtr.Zero )
				return false;

			Control current = Control.FromChildHandle( hwnd );
			while ( null != current )
			{
				if ( current == control )
					return true;

				IOwnedForm ownedForm = current as IOwnedForm;
				if ( null != ownedForm && null != ownedForm.Owner )
					current = ownedForm.Owner;
				else
					current = current.Parent;
			}

			return false;
		}

		/// <summary>
		/// True while a drop down of the control is open: one DropDown opened for it, or a visible
		/// form owned by the control's form that is not modal.
		/// </summary>
		internal static bool IsDroppedDown( Control control )
		{
			if ( null != control && openDropDowns.ContainsKey( control ) )
				return true;

			Form form = null != control ? control.FindForm() : null;
			if ( null == form )
				return false;

			foreach ( Form owned in form.OwnedForms )
			{
				if ( owned.Visible && false == owned.Modal )
					return true;
			}

			return false;
		}
	}
}
