namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Base class for numeric axes that are displayed along a straight line
	/// </summary>
	public abstract class StraightNumericAxisBase<T, M, A>
		: NumericAxisBase<T, M, A>
		where T : class
		where M : StraightNumericAxisBaseModel, new()
		where A : StraightNumericAxisBase<T, M, A>
	{
	}
}
