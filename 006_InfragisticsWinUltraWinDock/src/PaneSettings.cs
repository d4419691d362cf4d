using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Settings of a pane.
	/// </summary>
	public class PaneSettings : SubObjectBase
	{
		private DefaultableBoolean showCaption = DefaultableBoolean.Default;

		/// <summary>Whether the pane shows its caption; by default it does.</summary>
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean ShowCaption
		{
			get { return this.showCaption; }
			set
			{
				if ( value == this.showCaption )
					return;

				this.showCaption = value;
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}
	}
}
