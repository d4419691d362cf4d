namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// The calculation settings of a control's value. The formula builder treats such a provider as
	/// a simple reference; the manager here calculates grid columns only, so none is made.
	/// </summary>
	public class CalcSettings
	{
	}
}
