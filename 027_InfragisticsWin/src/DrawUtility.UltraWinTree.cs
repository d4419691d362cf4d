using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>Text measuring for the tree's nodes.</summary>
	public partial class DrawUtility
	{
		/// <summary>The flags that measure and draw text as the control's TextRenderingMode asks.</summary>
		public static GdiDrawStringFlags GetGdiDrawStringFlags( UltraControlBase control )
		{
			if ( null == control )
				return GdiDrawStringFlags.None;

			switch ( control.TextRenderingMode )
			{
				case TextRenderingMode.GDI:
					return GdiDrawStringFlags.GDI;
				case TextRenderingMode.GDIPlus:
					return GdiDrawStringFlags.GDIPlus;
				default:
					return GdiDrawStringFlags.None;
			}
		}
	}
}
