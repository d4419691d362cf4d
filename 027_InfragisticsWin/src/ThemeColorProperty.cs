namespace Infragistics.Win
{
	/// <summary>The colour properties of a theme part (the TMT_ ids).</summary>
	public enum ThemeColorProperty
	{
		/// <summary>The dark shadow colour of the part's edges.</summary>
		EDGEDKSHADOWCOLOR = 3804,
	}
}
