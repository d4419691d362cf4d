using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	internal static partial class ToolbarsManagerUtilities
	{
		/// <summary>Gives the control the focus.</summary>
		internal static bool FocusControl( Control control )
		{
			return null != control && control.Focus();
		}

		/// <summary>The form's owner, or null.</summary>
		internal static Form GetOwner( Form form )
		{
			return null != form ? form.Owner : null;
		}

		/// <summary>The form's MDI parent, or null.</summary>
		internal static Form GetMdiParent( Form form )
		{
			return null != form ? form.MdiParent : null;
		}

		/// <summary>The application's active form, or null.</summary>
		internal static Form ActiveForm
		{
			get { return Form.ActiveForm; }
		}

		/// <summary>The control's parent, or null.</summary>
		internal static Control GetParent( Control control )
		{
			return null != control ? control.Parent : null;
		}

		/// <summary>The object the weak reference holds, or null once it is collected.</summary>
		internal static object GetWeakReferenceTarget( WeakReference reference )
		{
			return null != reference ? reference.Target : null;
		}

		/// <summary>Points the holder at the manager's appearances, so a named appearance resolves.</summary>
		internal static void SetAppearanceHolderCollection( AppearanceHolder holder, UltraToolbarsManager manager )
		{
			if ( holder.Collection != manager.Appearances )
				holder.Collection = manager.Appearances;
		}
	}
}
