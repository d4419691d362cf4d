namespace Infragistics.Win.WelviLia
{
	/// <summary>
	/// The look a <see cref="ContextMenuManager"/> draws its menu with.
	/// </summary>
	public enum MenuStyle
	{
		/// <summary>The system's own menu drawing.</summary>
		System,
		/// <summary>The standard Windows look.</summary>
		Standard,
		/// <summary>The Office 2000 look.</summary>
		Office2000,
		/// <summary>The Office XP look.</summary>
		OfficeXP,
		/// <summary>The Office 2003 look.</summary>
		Office2003,
		/// <summary>The Visual Studio 2005 look.</summary>
		VisualStudio2005,
		/// <summary>The Office 2007 look.</summary>
		Office2007,
		/// <summary>The Windows Vista toolbar look.</summary>
		WindowsVistaToolbar,
		/// <summary>The Visual Studio 2008 look.</summary>
		VisualStudio2008,
		/// <summary>The scenic ribbon look.</summary>
		ScenicRibbon,
		/// <summary>The Office 2010 look.</summary>
		Office2010,
		/// <summary>The Office 2013 look.</summary>
		Office2013,
		/// <summary>Drawn with the appearances the ResolveOwnerStyledMenuAppearance and ResolveOwnerStyledMenuItemAppearance events give.</summary>
		OwnerStyled,
	}
}
