namespace Infragistics.Win
{
	/// <summary>
	/// The ids of the properties of the controls and components on <see cref="UltraControlBase"/>
	/// and <see cref="UltraStylableComponent"/>, passed with their change notifications.
	/// </summary>
	public enum UltraControlPropIds
	{
		AlphaBlendEnabled,
		AlphaBlendMode,
		CreationFilter,
		CursorFilter,
		DrawFilter,
		FlatMode,
		StyleLibraryName,
		StyleSetName,
		SupportThemes,
		SupportsZooming,
		TextRenderingMode,
		UseAppStyling,
		UseFlatMode,
		UseOsThemes,
	}

	/// <summary>
	/// The flags of the Win32 PlaySound call (the SND_ values).
	/// </summary>
	[System.Flags]
	public enum SoundFlags
	{
		/// <summary>SND_SYNC: returns when the sound has played.</summary>
		Synchronous = 0x0000,
		/// <summary>SND_ASYNC: returns at once.</summary>
		Asynchronous = 0x0001,
		/// <summary>SND_APPLICATION: the name is an application-specific event alias.</summary>
		ApplicationEvent = 0x0080,
		/// <summary>SND_ALIAS: the name is a system event alias.</summary>
		Alias = 0x00010000,
		/// <summary>SND_FILENAME: the name is a file name.</summary>
		FileNameIsFQPath = 0x00020000,
		/// <summary>SND_RESOURCE: the name is a resource id.</summary>
		Resource = 0x00040004,
	}

	/// <summary>
	/// The Windows system sounds <see cref="UltraControlBase.PlaySound(SoundEvents, SoundFlags)"/> plays.
	/// </summary>
	public enum SoundEvents
	{
		Asterisk,
		Exclamation,
		Exit,
		Hand,
		Question,
		Start,
		/// <summary>A validator's error image shows.</summary>
		ErrorIconShow,
		/// <summary>A validator's error image closes.</summary>
		ErrorIconClose,
		/// <summary>The mouse enters a validator's error image.</summary>
		ErrorIconMouseEnter,
		/// <summary>A validation fails.</summary>
		Validate,
	}
}
