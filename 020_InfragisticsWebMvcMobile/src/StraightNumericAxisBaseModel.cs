namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Base model for numeric axes that are displayed along a straight line
	/// </summary>
	public abstract class StraightNumericAxisBaseModel : NumericAxisBaseModel
	{
	}
}
