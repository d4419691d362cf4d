namespace Infragistics.Win
{
	/// <summary>
	/// The look an embeddable element (and the context menu it shows) is drawn with.
	/// </summary>
	public enum EmbeddableElementDisplayStyle
	{
		/// <summary>Resolved by the owner.</summary>
		Default,
		/// <summary>No style.</summary>
		None,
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
		/// <summary>The Windows Vista look.</summary>
		WindowsVista,
		/// <summary>The scenic ribbon look.</summary>
		ScenicRibbon,
		/// <summary>The Office 2010 look.</summary>
		Office2010,
		/// <summary>The Office 2013 look.</summary>
		Office2013,
	}
}
