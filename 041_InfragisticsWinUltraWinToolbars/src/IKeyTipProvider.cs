namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// An object that a key tip can activate; IKeyTipProviderWithDelay extends it with an
	/// activation that may finish later.
	/// </summary>
	internal interface IKeyTipProvider
	{
		/// <summary>The key tip's text (the keys that pick it).</summary>
		string KeyTipValue { get; }

		/// <summary>Does what picking the key tip does; true when the key tips stay shown (at a new level).</summary>
		bool Activate();
	}
}
