using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// A panel of controls that an explorer bar group shows in place of items (see
	/// <see cref="UltraExplorerBarGroup.Container"/>); the explorer bar places it under the
	/// group's header and hides it while the group is closed.
	/// </summary>
	[ToolboxItem( false )]
	public class UltraExplorerBarContainerControl : Panel
	{
		/// <summary>Creates a container.</summary>
		public UltraExplorerBarContainerControl()
		{
		}
	}
}
