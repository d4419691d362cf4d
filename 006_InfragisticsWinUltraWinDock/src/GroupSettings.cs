using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Settings of the groups of panes (the dock areas and the groups in them).
	/// </summary>
	public class GroupSettings : SubObjectBase
	{
		private CloseButtonLocation closeButtonLocation = CloseButtonLocation.Default;

		/// <summary>Where the close buttons of the group's panes are shown.</summary>
		[DefaultValue( CloseButtonLocation.Default )]
		public CloseButtonLocation CloseButtonLocation
		{
			get { return this.closeButtonLocation; }
			set
			{
				if ( value == this.closeButtonLocation )
					return;

				this.closeButtonLocation = value;
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}
	}
}
