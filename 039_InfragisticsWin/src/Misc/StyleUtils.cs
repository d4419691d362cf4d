using System;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc
{
	/// <summary>The app styling roles of the Misc controls.</summary>
	internal static class StyleUtils
	{
		/// <summary>The role of the control's main element: its component role's role named after the control's type.</summary>
		internal static UIRole GetMainRole( UltraControlBase control )
		{
			ComponentRole componentRole = null != control ? control.ComponentRole : null;
			return null != componentRole ? componentRole.GetRole( control.GetType().Name ) : null;
		}
	}
}
