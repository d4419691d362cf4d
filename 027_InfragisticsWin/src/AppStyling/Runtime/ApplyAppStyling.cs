namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// Whether an <see cref="InboxControlStyler"/> styles the inbox controls it extends through
	/// the application styling provider.
	/// </summary>
	public enum ApplyAppStyling
	{
		/// <summary>The controls are styled only when a style library is loaded.</summary>
		Default,
		/// <summary>The controls are always styled through the provider.</summary>
		AlwaysUseAppStylingProvider,
		/// <summary>The controls are never styled through the provider.</summary>
		NeverUseAppStylingProvider,
		/// <summary>The default (the name the summary dialog uses).</summary>
		UseDefault = Default,
		/// <summary>Never styled (the name the summary dialog uses).</summary>
		No = NeverUseAppStylingProvider,
		Never = NeverUseAppStylingProvider,
		AllControlsInLayoutAndAllPerAppPanelsTools = AlwaysUseAppStylingProvider,
	}
}
