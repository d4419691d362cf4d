using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// A component that shows the MDI children of a form as tabs.
	/// </summary>
	public interface ITabbedMdiManager
	{
		/// <summary>True while the children are shown as tabs.</summary>
		bool Enabled { get; }

		/// <summary>The toolbars or form manager of the MDI parent, whose style the tabs follow.</summary>
		IToolbarsManager ToolbarsManager { get; set; }

		/// <summary>Raised before Enabled changes.</summary>
		event EventHandler EnabledChanging;

		/// <summary>Raised after Enabled changed.</summary>
		event EventHandler EnabledChanged;
	}

	/// <summary>
	/// Finds the tabbed MDI manager that manages an MDI parent form.
	/// </summary>
	public static class MdiParentManager
	{
		private static readonly Dictionary<Form, ITabbedMdiManager> managers = new Dictionary<Form, ITabbedMdiManager>();

		/// <summary>Records the manager of an MDI parent form (null removes it).</summary>
		public static void RegisterTabbedMdiManager( Form mdiParent, ITabbedMdiManager manager )
		{
			if ( null == manager )
				managers.Remove( mdiParent );
			else
				managers[ mdiParent ] = manager;
		}

		/// <summary>The manager of the given MDI parent form, or null if it has none.</summary>
		public static ITabbedMdiManager GetTabbedMdiManager( Form mdiParent )
		{
			ITabbedMdiManager manager;
			if ( null != mdiParent && managers.TryGetValue( mdiParent, out manager ) )
				return manager;

			return null;
		}
	}
}
