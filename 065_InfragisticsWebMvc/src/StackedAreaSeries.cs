using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	/// <summary>Represents a series that displays the data of epochs of an  XiDataSource object as stacking stream area bars where the data bars are arranged in a stack one on top of another.</summary>
	public class StackedAreaSeries<T, M, A> : HorizontalStackedSeriesBase<T, M, A>
		where T : class
		where M : StackedAreaSeriesModel, new()
		where A : StackedAreaSeries<T, M, A>
	{ }

	/// <summary>Represents the options for  StackedAreaSeries class. </summary>
	public class StackedAreaSeriesModel : HorizontalStackedSeriesBaseModel
	{ }
}
