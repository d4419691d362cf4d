using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>Helpers for the manager's designer-time windows.</summary>
	internal static class DesignerUtilities
	{
		/// <summary>Adds the control to the nested container of the container's site (so the designer sees it).</summary>
		internal static void AddToNestedContainer( Control container, Control control )
		{
			ISite site = null != container ? container.Site : null;
			INestedContainer nested = null != site ? site.GetService( typeof( INestedContainer ) ) as INestedContainer : null;
			if ( null != nested && null == control.Site )
				nested.Add( control );
		}
	}
}
