using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// Component that shows the MDI children of its <see cref="MdiParent"/> form as tabs; here
	/// with the members its window subclasser and event manager use.
	/// </summary>
	public class UltraTabbedMdiManager : Component
	{
		private bool enabled = true;
		private Form mdiParent;

		/// <summary>
		/// Whether the manager handles its MDI parent form.
		/// </summary>
		[DefaultValue(true)]
		public bool Enabled
		{
			get { return this.enabled; }
			set { this.enabled = value; }
		}

		/// <summary>
		/// The MDI parent form whose children are managed.
		/// </summary>
		[DefaultValue(null)]
		public Form MdiParent
		{
			get { return this.mdiParent; }
			set { this.mdiParent = value; }
		}
	}
}
