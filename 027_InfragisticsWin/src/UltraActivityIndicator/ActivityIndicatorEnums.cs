namespace Infragistics.Win.UltraActivityIndicator
{
	/// <summary>The look of the activity indicator.</summary>
	public enum ActivityIndicatorViewStyle
	{
		/// <summary>Resolved from the style and the application's theme.</summary>
		Default = 0,
		/// <summary>A flat marquee with a narrow marker.</summary>
		Standard,
		/// <summary>A glassy marquee with a wide, faded marker.</summary>
		Aero,
	}

	/// <summary>How the marquee marker moves.</summary>
	public enum MarqueeAnimationStyle
	{
		/// <summary>The marker runs off one end and comes back in at the other.</summary>
		Continuous = 0,
		/// <summary>The marker turns back at each end.</summary>
		BounceBack,
	}

	/// <summary>The resolved values the activity indicator caches on its component role.</summary>
	public enum PropertyIds
	{
		/// <summary>The resolved border style.</summary>
		BorderStyle,
	}
}
