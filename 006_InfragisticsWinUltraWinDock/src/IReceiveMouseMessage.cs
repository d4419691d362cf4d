using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// A control that takes mouse messages passed on to it (by the drag engine while it runs a drag).
	/// </summary>
	internal interface IReceiveMouseMessage
	{
		void MouseDown( MouseEventArgs e );
		void MouseMove( MouseEventArgs e );
		void MouseUp( MouseEventArgs e );
		void DoubleClick( MouseEventArgs e );
	}
}
