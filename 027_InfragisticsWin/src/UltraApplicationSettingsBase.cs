using System.ComponentModel;
using System.Configuration;

namespace Infragistics.Win
{
	/// <summary>
	/// Base of the settings classes through which a component saves its layout per user or per
	/// application; the owner and the settings key tell one component's settings from another's.
	/// </summary>
	public abstract class UltraApplicationSettingsBase : ApplicationSettingsBase
	{
		/// <summary>
		/// Initializes the settings of the owner component, kept under the settings key.
		/// </summary>
		protected UltraApplicationSettingsBase( IComponent owner, string settingsKey )
			: base( owner, settingsKey )
		{
		}
	}
}
