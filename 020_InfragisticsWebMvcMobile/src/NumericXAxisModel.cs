namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Model for a numeric X-axis in maps
	/// </summary>
	public class NumericXAxisModel : StraightNumericAxisBaseModel
	{		
	}
}
