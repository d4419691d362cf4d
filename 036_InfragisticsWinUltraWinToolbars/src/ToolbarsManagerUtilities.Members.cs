using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	internal static partial class ToolbarsManagerUtilities
	{
		/// <summary>The form's owner, or null.</summary>
		internal static Form GetOwner( Form form )
		{
			return null != form ? form.Owner : null;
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
