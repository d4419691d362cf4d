namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// An object that a key tip can activate; IKeyTipProviderWithDelay extends it with an
	/// activation that may finish later.
	/// </summary>
	internal interface IKeyTipProvider
	{
	}
}
