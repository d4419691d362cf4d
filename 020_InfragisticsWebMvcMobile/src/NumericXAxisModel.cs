namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Model for a numeric X-axis in maps
	/// </summary>
	public class NumericXAxisModel : StraightNumericAxisBaseModel
	{		
	}
}
