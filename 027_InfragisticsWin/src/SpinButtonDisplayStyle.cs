namespace Infragistics.Win
{
	/// <summary>Whether and where a masked editor shows its spin buttons.</summary>
	public enum SpinButtonDisplayStyle
	{
		/// <summary>No spin buttons.</summary>
		None,
		/// <summary>Spin buttons on the left.</summary>
		OnLeft,
		/// <summary>Spin buttons on the right.</summary>
		OnRight
	}
}
