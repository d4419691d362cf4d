namespace Infragistics.Win.UltraWinTree
{
	/// <summary>The look of the tree.</summary>
	public enum UltraTreeDisplayStyle
	{
		/// <summary>Standard.</summary>
		Default = 0,
		/// <summary>The standard look.</summary>
		Standard = 1,
		/// <summary>The Windows Vista look.</summary>
		WindowsVista = 2,
	}
}
