namespace Infragistics.Win.Touch
{
	/// <summary>
	/// The ids of the properties of the <see cref="UltraTouchProvider"/>, passed with its change notifications.
	/// </summary>
	public enum TouchProviderPropertyIds
	{
		/// <summary>The Enabled property.</summary>
		Enabled,
	}
}
