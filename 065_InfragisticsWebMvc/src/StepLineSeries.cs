using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Represents a series that displays the data of epochs of an XiDataSource object as open step chart. Each epoch is drawn as a series of two straight lines forming a kind of a step 
	/// the first line goes from preceding epoch parallel to X axis ending in the middle of the epoch interval, the second line joins the first one at this point and goes down 
	/// or up (agins paraell to the Y axis) ending at the level of the actual epoch value.
	/// </summary>
	public class StepLineSeries<T> : HorizontalAnchoredCategorySeries<T, StepLineSeriesModel, StepLineSeries<T>>
		where T : class
	{ }

	/// <summary>Represents a series that displays the data of epochs of an XiDataSource object as a series of straight lines parallel to the axes connecting the value points, resulting in a stepped line type chart.</summary>
	public class StepLineSeriesModel : HorizontalAnchoredCategorySeriesModel
	{ }


}
