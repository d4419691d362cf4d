using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms.Design;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// The property grid tab showing the properties of the tool or toolbar selected in the
	/// manager's designer (the manager's own while none is selected).
	/// </summary>
	public class SelectedObjectPropertyTab : PropertyTab
	{
		public override string TabName
		{
			get { return "Selected Object"; }
		}

		public override Bitmap Bitmap
		{
			get { return new Bitmap( 16, 16 ); }
		}

		public override PropertyDescriptorCollection GetProperties( object component, Attribute[] attributes )
		{
			IUltraToolbarsManagerDesignerInfo manager = component as IUltraToolbarsManagerDesignerInfo;
			object selected = null != manager && null != manager.ComponentForPropertyGrid ? manager.ComponentForPropertyGrid : component;
			return TypeDescriptor.GetProperties( selected, attributes );
		}
	}
}
