using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc.CommonControls
{
	/// <summary>
	/// The base-class calls of an auto-scroll container panel that its
	/// <see cref="AutoScrollContainerPanelUnsafeHelper"/> passes messages and scrolling on to.
	/// </summary>
	internal interface IAutoScrollContainerPanelUnsafe
	{
		/// <summary>The base class's scroll bar adjustment.</summary>
		void InternalAdjustFormScrollbars( bool enable );

		/// <summary>The base class's scroll position for bringing the control into view.</summary>
		Point InternalScrollToControl( Control activeControl );

		/// <summary>The base class's message handling.</summary>
		void InternalWndProc( ref Message m );
	}
}
