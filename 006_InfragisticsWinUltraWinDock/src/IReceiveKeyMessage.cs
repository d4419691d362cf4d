using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// A control that takes key messages passed on to it (by the drag engine while it runs a drag).
	/// </summary>
	internal interface IReceiveKeyMessage
	{
		void KeyDown( KeyEventArgs e );
		void KeyUp( KeyEventArgs e );
	}
}
