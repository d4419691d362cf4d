using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Turns the toolbars manager's events on and off: a disabled event is not raised.
	/// </summary>
	public class ToolbarsEventManager : EventManagerBase, IToolbarsEventManagerDesignerInfo
	{
		private readonly UltraToolbarsManager manager;

		public ToolbarsEventManager( UltraToolbarsManager manager ) : base( System.Enum.GetValues( typeof( ToolbarEventIds ) ).Length )
		{
			this.manager = manager;
		}

		/// <summary>True when the event is raised.</summary>
		public bool IsEnabled( ToolbarEventIds eventId )
		{
			return this.IsEnabled( (int)eventId );
		}

		/// <summary>Turns the event on or off.</summary>
		public void SetEnabled( ToolbarEventIds eventId, bool enabled )
		{
			this.SetEnabled( (int)eventId, enabled );
		}
	}
}
