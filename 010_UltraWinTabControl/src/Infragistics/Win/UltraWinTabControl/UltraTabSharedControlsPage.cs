using System.ComponentModel;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// The page that holds a tab control's shared controls (<see cref="UltraTabControl.SharedControls"/>)
	/// while no tab's page shows them; it is never shown itself.
	/// </summary>
	[ToolboxItem( false )]
	public class UltraTabSharedControlsPage : UltraTabPageControl
	{
		/// <summary>Creates the page.</summary>
		public UltraTabSharedControlsPage()
		{
			this.Visible = false;
		}
	}
}
