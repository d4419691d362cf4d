using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	/// <summary>Represents a series that displays the data of epochs of an XiDataSource object as a series of straight lines parallel to the axes connecting the value points, resulting in a stepped area type chart.</summary>

	public class StepAreaSeries<T> : HorizontalAnchoredCategorySeries<T, StepAreaSeriesModel, StepAreaSeries<T>>
		where T : class
	{ }

	/// <summary>Represents a series that presents data of epochs of an XiDataSource object as series of straight lines parallel to axes, joining the value points in.</summary>
	public class StepAreaSeriesModel : HorizontalAnchoredCategorySeriesModel
	{ }


}
