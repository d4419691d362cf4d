namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Represents a numeric axis that has been oriented to be displayed on the Y axis
	/// </summary>
	public class NumericYAxis<T> 
		: StraightNumericAxisBase<T, NumericYAxisModel, NumericYAxis<T>>
        where T : class
	{		
	}
}
