using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Misc.CommonControls
{
	/// <summary>
	/// ScrollBarInfo used by the <see cref="AutoScrollContainerPanel"/> that allows raising the Scroll event internally.
	/// </summary>
    internal class AutoScrollBarInfo : ScrollBarInfo
	{
		#region public constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="AutoScrollBarInfo"/> class.
		/// </summary>
		/// <param name="owningControl"></param>
		/// <param name="orientation"></param>
		/// <param name="appearances"></param>
		public AutoScrollBarInfo( Control owningControl, Orientation orientation, AppearancesCollection appearances ) : base(owningControl, orientation, appearances)
		{
		}

		#endregion // public constructor

		#region internal methods

		/// <summary>
		/// Exposes the protected OnScroll so the Scroll event can be raised from within the
		/// assembly.
		/// </summary>
		internal void InternalOnScroll(System.Windows.Forms.ScrollEventArgs e)
		{
			this.OnScroll(e);
		}

		#endregion // internal methods
	}
}
