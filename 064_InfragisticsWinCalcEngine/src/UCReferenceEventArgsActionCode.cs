/*
 * Reference event action codes; NA is zero and the others count up from one.
 */
namespace Infragistics.Win.CalcEngine
{
	public enum UCReferenceEventArgsActionCode
	{
		NA = 0,
		Create,
		Remove,
		Insert,
		Delete,
		Resync,
		Sort,
		Visible,
		AddFormula,
		DeleteFormula
	}
}
