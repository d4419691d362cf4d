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
		/// <summary>The same as <see cref="AlwaysUseAppStylingProvider"/>.</summary>
		Always = AlwaysUseAppStylingProvider,
		/// <summary>The same as <see cref="AlwaysUseAppStylingProvider"/>.</summary>
		True = AlwaysUseAppStylingProvider,
		/// <summary>The same as <see cref="AlwaysUseAppStylingProvider"/>.</summary>
		Yes = AlwaysUseAppStylingProvider,
		/// <summary>The same as <see cref="NeverUseAppStylingProvider"/>.</summary>
		Never = NeverUseAppStylingProvider,
		/// <summary>The controls take the styling of the form's settings (the same as <see cref="Default"/>).</summary>
		UseParentDefault = Default,
		/// <summary>The controls keep their own styling default (the same as <see cref="Default"/>).</summary>
		UseControlDefault = Default,
		/// <summary>Styled unless a style set was given to the collection (the same as <see cref="Default"/>).</summary>
		WhenCollectionNeverHadStyleSet = Default,
		AllControlsInLayoutAndAllPerAppPanelsTools = AlwaysUseAppStylingProvider,
	}
}
