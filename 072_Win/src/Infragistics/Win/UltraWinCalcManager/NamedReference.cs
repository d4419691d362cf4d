namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// A named reference of a calculation manager: a formula of its own under a name. The formula
	/// builder treats such a provider as a simple reference; the manager here keeps no named
	/// references, so none is made.
	/// </summary>
	public class NamedReference
	{
	}
}
