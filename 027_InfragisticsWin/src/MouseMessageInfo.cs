using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The mouse message offered to the elements before a mouse down.</summary>
	public struct MouseMessageInfo
	{
		private MouseEventArgs mouseEventArgs;

		/// <summary>Creates the info of the mouse event.</summary>
		public MouseMessageInfo( MouseEventArgs mouseEventArgs )
		{
			this.mouseEventArgs = mouseEventArgs;
		}

		/// <summary>The mouse event: button, location and clicks.</summary>
		public MouseEventArgs MouseEventArgs
		{
			get { return this.mouseEventArgs; }
		}
	}
}
