using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	/// <summary>Represents a series that displays the data of epochs of an XiDataSource object as a stacking stream area bars in which each segment shows the percentage that each data items represents out of the whole.</summary>
	/// <typeparam name="T">	Type of the underlying item of the data source.</typeparam>
	public class Stacked100AreaSeries<T> : StackedAreaSeries<T, Stacked100AreaSeriesModel, Stacked100AreaSeries<T>> 
		where T : class
	{ }

	/// <summary> Represents a series that displays the data in a data source as a stacking bar type chart in which each segment shows the percentage that each data item represents out of the whole. </summary>
	/// <typeparam name="T">	Type of the underlying item of the data source.</typeparam>
	public class Stacked100BarSeries<T> : StackedBarSeries<T, Stacked100BarSeriesModel, Stacked100BarSeries<T>> 
		where T : class
	{ }

	/// <summary>Represents a series that displays the data of epochs of an XiDataSource object as a stacking histogram type chart in which each segment shows the percentage that each data item represents out of the whole.</summary>
	/// <typeparam name="T">	Type of the underlying item of the data source.</typeparam>
	public class Stacked100ColumnSeries<T> : StackedColumnSeries<T, Stacked100ColumnSeriesModel, Stacked100ColumnSeries<T>> 
		where T : class
	{ }

	/// <summary>Represents a series that displays the data of epochs of an XiDataSource object as a stacking line type chart in which each segment shows the percentage that each data item represents out of the whole.</summary>
	/// <typeparam name="T">	Type of the underlying item of the data source.</typeparam>
	public class Stacked100LineSeries<T> : StackedLineSeries<T, Stacked100LineSeriesModel, Stacked100LineSeries<T>> 
		where T : class
	{ }

	/// <summary>Represents a series that displays the data of a data source as a stacking spline stream area type chart in which each segment shows the percentage that each data item represents out of the whole.</summary>
	/// <typeparam name="T">	Type of the underlying item of the data source.</typeparam>
	public class Stacked100SplineAreaSeries<T> : StackedSplineAreaSeries<T, Stacked100SplineAreaSeriesModel, Stacked100SplineAreaSeries<T>> 
		where T : class
	{ }

	/// <summary>Represents a series that displays the data of a data source as a stacking spline type chart in which each segment shows the percentage that each data item represents out of the whole.</summary>
	/// <typeparam name="T">	Type of the underlying item of the data source.</typeparam>
	public class Stacked100SplineSeries<T> : StackedSplineSeries<T, Stacked100SplineSeriesModel, Stacked100SplineSeries<T>> 
		where T : class
	{ }
}
