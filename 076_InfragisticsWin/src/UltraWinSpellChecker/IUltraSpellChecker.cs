namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// A spell checker that an editor's owner hands to its text box (see
	/// <see cref="IUltraSpellCheckerConverter"/>, which lists the components that implement it).
	/// </summary>
	public interface IUltraSpellChecker
	{
	}
}
