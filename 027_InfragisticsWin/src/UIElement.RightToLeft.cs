using System.Windows.Forms;

namespace Infragistics.Win
{
	public abstract partial class UIElement
	{
		/// <summary>
		/// The reading order the element draws in: that of the control it is drawn on (No when it
		/// is on none). Elements that lay out their own way override it.
		/// </summary>
		public virtual RightToLeft RightToLeft
		{
			get
			{
				Control control = this.Control;
				return null != control ? control.RightToLeft : RightToLeft.No;
			}
		}
	}
}
