/*
 * Formula token kinds; eNull is what the base token reports until a subclass sets another kind.
 */
namespace Infragistics.Win.CalcEngine
{
	public enum UltraCalcFormulaTokenType
	{
		eValue	= 0,
		eFunction	= 1,
		eNull		= 2,
	}
}
