namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// Identifies the properties of the calculation manager's sub-objects in change notifications.
	/// </summary>
	public enum PropertyIds
	{
		/// <summary>The Formula property.</summary>
		Formula,
		/// <summary>The ErrorValue property.</summary>
		ErrorValue
	}
}
