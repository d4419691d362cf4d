using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>The data of the BeforeCheck event: the node and the check state it is about to take.</summary>
	public class BeforeCheckEventArgs : CancelableNodeEventArgs
	{
		private CheckState newValue;

		/// <summary>Creates the data of the event about the node.</summary>
		public BeforeCheckEventArgs( UltraTreeNode node )
			: base( node )
		{
		}

		/// <summary>The check state the node takes; a handler may change it.</summary>
		public CheckState NewValue
		{
			get { return this.newValue; }
			set { this.newValue = value; }
		}
	}

	/// <summary>Handles the BeforeCheck event.</summary>
	public delegate void BeforeCheckEventHandler( object sender, BeforeCheckEventArgs e );
}
