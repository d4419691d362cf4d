namespace Infragistics.Win
{
	public partial struct UIElementDrawParams
	{
		/// <summary>Whether the element is drawn with the system's themes; never here, where themes are not supported (see UIElement.DrawTheme).</summary>
		public bool UsesThemes
		{
			get { return false; }
		}
	}
}
