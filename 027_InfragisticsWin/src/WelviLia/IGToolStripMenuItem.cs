using System.Windows.Forms;

namespace Infragistics.Win.WelviLia
{
	/// <summary>
	/// The ToolStripMenuItem that shows a <see cref="ContextMenuItem"/>.
	/// </summary>
	public class IGToolStripMenuItem : ToolStripMenuItem, IProvideContextMenuItem
	{
		private readonly ContextMenuItem contextMenuItem;

		internal IGToolStripMenuItem( ContextMenuItem contextMenuItem )
		{
			this.contextMenuItem = contextMenuItem;
		}

		/// <summary>The menu item this view shows.</summary>
		public ContextMenuItem ContextMenuItem { get { return this.contextMenuItem; } }
	}
}
