using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	/// <summary>Represents a series that displays the data of epochs of an XiDataSource object as a stacking spline stream area type chart in which each segment shows the percentage that each data item represents out of the whole.</summary>
	/// <typeparam name="T">	Type of the underlying item of the data source.</typeparam>
	public class StackedSplineAreaSeries<T, M, A> : HorizontalStackedSeriesBase<T, M, A>
		where T : class
		where M : StackedSplineAreaSeriesModel, new()
		where A : StackedSplineAreaSeries<T, M, A>
	{ }

	/// <summary> Represents the options for  StackedSplineAreaSeries class. </summary>
	public class StackedSplineAreaSeriesModel : HorizontalStackedSeriesBaseModel
	{ }
}
