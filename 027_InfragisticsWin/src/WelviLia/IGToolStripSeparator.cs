using System.Windows.Forms;

namespace Infragistics.Win.WelviLia
{
	/// <summary>
	/// The ToolStripSeparator that shows a separator <see cref="ContextMenuItem"/>.
	/// </summary>
	public class IGToolStripSeparator : ToolStripSeparator, IProvideContextMenuItem
	{
		private readonly ContextMenuItem contextMenuItem;

		internal IGToolStripSeparator( ContextMenuItem contextMenuItem )
		{
			this.contextMenuItem = contextMenuItem;
		}

		/// <summary>The separator item this view shows.</summary>
		public ContextMenuItem ContextMenuItem { get { return this.contextMenuItem; } }
	}
}
