namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Represents a numeric axis that has been oriented to be displayed on the X axis
	/// </summary>
	public class NumericXAxis<T> 
		: StraightNumericAxisBase<T, NumericXAxisModel, NumericXAxis<T>>
        where T : class
	{		
	}
}
