namespace Infragistics.Win
{
	/// <summary>
	/// The ids of the properties of <see cref="DragDropIndicatorSettings"/>, passed with its change notifications.
	/// </summary>
	public enum DragDropIndicatorSettingsPropIds
	{
		/// <summary>The ImageLeft property.</summary>
		ImageLeft,
		/// <summary>The ImageRight property.</summary>
		ImageRight,
		/// <summary>The ImageTop property.</summary>
		ImageTop,
		/// <summary>The ImageBottom property.</summary>
		ImageBottom,
		/// <summary>The Color property.</summary>
		Color,
	}
}
