namespace Infragistics.Win.UltraWinRadialMenu
{
	/// <summary>
	/// The window a radial menu shows itself in: its elements find their menu through it.
	/// </summary>
	public interface IUltraRadialMenuForm
	{
		/// <summary>The menu the window shows.</summary>
		UltraRadialMenu RadialMenu { get; }
	}
}
