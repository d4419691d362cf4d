#region using directives

using System;
using System.Windows.Forms;
using ToolboxUtilitySupport;
using ToolboxUtility.ResourcesManager;

#endregion

namespace ToolboxUtilityCommandLine {

	/// <summary>
	/// An Enum describing the kind of command line passed to the utility.
	/// </summary>
	public enum CommandLineType : int {
		/// <summary>
		/// Listed first so it equals zero, the default of an unset value.
		/// </summary>
		Invalid,
		Install,
		Uninstall,
		ConfigFile,
		DisplayHelpMenu
	}
}
