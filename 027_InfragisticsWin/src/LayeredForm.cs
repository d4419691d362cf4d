using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>Forms drawn as layered windows.</summary>
	internal class LayeredForm
	{
		/// <summary>A layered window; one that cannot be activated keeps a drop-down of its controls open while another window is active.</summary>
		internal class LayeredWindowForm : Form
		{
			private bool canActivate = true;

			/// <summary>Whether the window may be activated.</summary>
			internal bool CanActivate
			{
				get { return this.canActivate; }
				set { this.canActivate = value; }
			}
		}
	}
}
