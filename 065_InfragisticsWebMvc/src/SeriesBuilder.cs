using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// A class used to build a list of Series by chaining calls to individual series.
    /// This is returned by the Series() on Chart.
    /// </summary>
    /// <typeparam name="T">The data type being presented by this chart.</typeparam>
    public class SeriesBuilder<T> where T : class
    {
        /// <summary>
        /// Holds one SeriesModel per builder call, in call order. It starts empty, so a chart that
        /// makes no calls gets an empty list rather than null. Series hands out this same list
        /// instance, so anything a caller adds to or removes from Series shows up here too.
        /// </summary>
        private List<SeriesModel> _series = new List<SeriesModel>();

        /// <summary>
        /// Gets the list of series added by the builder.
        /// </summary>
        public List<SeriesModel> Series { get { return _series; } }

        /// <summary>
        /// J is its own type parameter because the constraint TSeries : SeriesBase&lt;J&gt; has to
        /// name it, and C# cannot infer J from TSeries. Every caller therefore passes both, e.g.
        /// WithType&lt;LineSeries&lt;T&gt;, T&gt;. The new() constraint lets any series type be
        /// built without arguments, so adding a series type needs only a public parameterless
        /// constructor.
        /// </summary>
        private TSeries WithType<TSeries, J>(string name) where TSeries : SeriesBase<J>, new()
        {
            // Each call builds a fresh instance. Repeating a call with the same type and name adds
            // another entry and never reuses or replaces an earlier one.
            TSeries series = new TSeries();

            // The entry is added before the name is assigned. If assigning Name throws, this entry
            // stays in the list without a name. The list position always matches the order of
            // builder calls, so the first call is index 0.
            _series.Add(series.SeriesModel);

            // The name is stored exactly as given. Null, empty and duplicate names are not
            // rejected here, so two calls with the same name add two separate entries.
            series.SeriesModel.Name = name;

            // The typed series is returned rather than its SeriesModel, so the caller can chain
            // settings specific to this series type onto the same instance.
            return series;
        }

        /// <summary>
        /// adds an AreaSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the AreaSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public AreaSeries<J> Area<J>(string name, IQueryable<J> dataSource) where J : class
        {
            AreaSeries<J> series = WithType<AreaSeries<J>, J>(name);
            // DataSource is assigned only after WithType returns, so the series is already in
            // Series at this point. If this assignment throws, the entry remains in the list with
            // no source of its own. J need not equal the chart's T, which lets one series draw
            // items of a different type. A null dataSource is passed on as-is.
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an AreaSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public AreaSeries<T> Area(string name)
        {
            // There is no data source in this overload. The series is typed on the chart's T, and
            // Model.DataSource is left as the newly created instance has it.
            return WithType<AreaSeries<T>, T>(name);
        }

        /// <summary>
        /// adds a BarSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the BarSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public BarSeries<J> Bar<J>(string name, IQueryable<J> dataSource) where J : class
        {
            BarSeries<J> series = WithType<BarSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds a BarSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public BarSeries<T> Bar(string name)
        {
            return WithType<BarSeries<T>, T>(name);
        }

        /// <summary>
        /// adds a ColumnSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the ColumnSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public ColumnSeries<J> Column<J>(string name, IQueryable<J> dataSource) where J : class
        {
            ColumnSeries<J> series = WithType<ColumnSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds a ColumnSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public ColumnSeries<T> Column(string name)
        {
            return WithType<ColumnSeries<T>, T>(name);
        }

        /// <summary>
        /// adds a LineSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the LineSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public LineSeries<J> Line<J>(string name, IQueryable<J> dataSource) where J : class
        {
            LineSeries<J> series = WithType<LineSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds a LineSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public LineSeries<T> Line(string name)
        {
            return WithType<LineSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an PointSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the PointSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public PointSeries<J> Point<J>(string name, IQueryable<J> dataSource) where J : class
        {
            PointSeries<J> series = WithType<PointSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an PointSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public PointSeries<T> Point(string name)
        {
            return WithType<PointSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an RangeAreaSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the RangeAreaSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public RangeAreaSeries<J> RangeArea<J>(string name, IQueryable<J> dataSource) where J : class
        {
            RangeAreaSeries<J> series = WithType<RangeAreaSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an RangeAreaSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public RangeAreaSeries<T> RangeArea(string name)
        {
            return WithType<RangeAreaSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an RangeColumnSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the RangeColumnSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public RangeColumnSeries<J> RangeColumn<J>(string name, IQueryable<J> dataSource) where J : class
        {
            RangeColumnSeries<J> series = WithType<RangeColumnSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an RangeColumnSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public RangeColumnSeries<T> RangeColumn(string name)
        {
            return WithType<RangeColumnSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an SplineAreaSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the SplineAreaSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public SplineAreaSeries<J> SplineArea<J>(string name, IQueryable<J> dataSource) where J : class
        {
            SplineAreaSeries<J> series = WithType<SplineAreaSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an SplineAreaSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public SplineAreaSeries<T> SplineArea(string name)
        {
            return WithType<SplineAreaSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an SplineSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the SplineSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public SplineSeries<J> Spline<J>(string name, IQueryable<J> dataSource) where J : class
        {
            SplineSeries<J> series = WithType<SplineSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an SplineSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public SplineSeries<T> Spline(string name)
        {
            return WithType<SplineSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an StepAreaSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the StepAreaSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public StepAreaSeries<J> StepArea<J>(string name, IQueryable<J> dataSource) where J : class
        {
            StepAreaSeries<J> series = WithType<StepAreaSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an StepAreaSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public StepAreaSeries<T> StepArea(string name)
        {
            return WithType<StepAreaSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an StepLineSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the StepLineSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public StepLineSeries<J> StepLine<J>(string name, IQueryable<J> dataSource) where J : class
        {
            StepLineSeries<J> series = WithType<StepLineSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an StepLineSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public StepLineSeries<T> StepLine(string name)
        {
            return WithType<StepLineSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an WaterfallSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the WaterfallSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public WaterfallSeries<J> Waterfall<J>(string name, IQueryable<J> dataSource) where J : class
        {
            WaterfallSeries<J> series = WithType<WaterfallSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an WaterfallSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public WaterfallSeries<T> Waterfall(string name)
        {
            return WithType<WaterfallSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an FinancialPriceSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the FinancialPriceSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public FinancialPriceSeries<J> Financial<J>(string name, IQueryable<J> dataSource) where J : class
        {
            // Financial builds a FinancialPriceSeries. The method name and the type name differ,
            // so searches for one will not find the other.
            FinancialPriceSeries<J> series = WithType<FinancialPriceSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an FinancialPriceSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public FinancialPriceSeries<T> Financial(string name)
        {
            return WithType<FinancialPriceSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an TypicalPriceIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the TypicalPriceIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public TypicalPriceIndicator<J> TypicalPriceIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            TypicalPriceIndicator<J> series = WithType<TypicalPriceIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an TypicalPriceIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public TypicalPriceIndicator<T> TypicalPriceIndicator(string name)
        {
            return WithType<TypicalPriceIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an PolarAreaSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the PolarAreaSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public PolarAreaSeries<J> PolarArea<J>(string name, IQueryable<J> dataSource) where J : class
        {
            PolarAreaSeries<J> series = WithType<PolarAreaSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an PolarAreaSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public PolarAreaSeries<T> PolarArea(string name)
        {
            return WithType<PolarAreaSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an PolarLineSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the PolarLineSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public PolarLineSeries<J> PolarLine<J>(string name, IQueryable<J> dataSource) where J : class
        {
            PolarLineSeries<J> series = WithType<PolarLineSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an PolarLineSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public PolarLineSeries<T> PolarLine(string name)
        {
            return WithType<PolarLineSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an PolarSplineSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the PolarSplineSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public PolarSplineSeries<J> PolarSpline<J>(string name, IQueryable<J> dataSource) where J : class
        {
            PolarSplineSeries<J> series = WithType<PolarSplineSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an PolarSplineSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public PolarSplineSeries<T> PolarSpline(string name)
        {
            return WithType<PolarSplineSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an PolarSplineAreaSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the PolarSplineAreaSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public PolarSplineAreaSeries<J> PolarSplineArea<J>(string name, IQueryable<J> dataSource) where J : class
        {
            PolarSplineAreaSeries<J> series = WithType<PolarSplineAreaSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an PolarSplineAreaSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public PolarSplineAreaSeries<T> PolarSplineArea(string name)
        {
            return WithType<PolarSplineAreaSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an PolarScatterSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the PolarScatterSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public PolarScatterSeries<J> PolarScatter<J>(string name, IQueryable<J> dataSource) where J : class
        {
            PolarScatterSeries<J> series = WithType<PolarScatterSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an PolarScatterSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public PolarScatterSeries<T> PolarScatter(string name)
        {
            return WithType<PolarScatterSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an RadialAreaSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the RadialAreaSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public RadialAreaSeries<J> RadialArea<J>(string name, IQueryable<J> dataSource) where J : class
        {
            RadialAreaSeries<J> series = WithType<RadialAreaSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an RadialAreaSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public RadialAreaSeries<T> RadialArea(string name)
        {
            return WithType<RadialAreaSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an RadialColumnSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the RadialColumnSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public RadialColumnSeries<J> RadialColumn<J>(string name, IQueryable<J> dataSource) where J : class
        {
            RadialColumnSeries<J> series = WithType<RadialColumnSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an RadialColumnSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public RadialColumnSeries<T> RadialColumn(string name)
        {
            return WithType<RadialColumnSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an RadialLineSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the RadialLineSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public RadialLineSeries<J> RadialLine<J>(string name, IQueryable<J> dataSource) where J : class
        {
            RadialLineSeries<J> series = WithType<RadialLineSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an RadialLineSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public RadialLineSeries<T> RadialLine(string name)
        {
            return WithType<RadialLineSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an RadialPieSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the RadialPieSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public RadialPieSeries<J> RadialPie<J>(string name, IQueryable<J> dataSource) where J : class
        {
            RadialPieSeries<J> series = WithType<RadialPieSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an RadialPieSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public RadialPieSeries<T> RadialPie(string name)
        {
            return WithType<RadialPieSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an ScatterSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the ScatterSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public ScatterSeries<J> Scatter<J>(string name, IQueryable<J> dataSource) where J : class
        {
            ScatterSeries<J> series = WithType<ScatterSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an ScatterSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public ScatterSeries<T> Scatter(string name)
        {
            return WithType<ScatterSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an ScatterLineSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public ScatterLineSeries<T> ScatterLine(string name)
        {
            return WithType<ScatterLineSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an ScatterLineSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the ScatterLineSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public ScatterLineSeries<J> ScatterLine<J>(string name, IQueryable<J> dataSource) where J : class
        {
            ScatterLineSeries<J> series = WithType<ScatterLineSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an ScatterSplineSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public ScatterSplineSeries<T> ScatterSpline(string name)
        {
            return WithType<ScatterSplineSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an ScatterSplineSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the ScatterSplineSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public ScatterSplineSeries<J> ScatterSpline<J>(string name, IQueryable<J> dataSource) where J : class
        {
            ScatterSplineSeries<J> series = WithType<ScatterSplineSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an StackedAreaSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public StackedAreaSeries<T> StackedArea(string name)
        {
            // Each stacked call adds one independent entry. Nothing in this builder groups stacked
            // series together; they only sit next to each other in call order.
            return WithType<StackedAreaSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an StackedAreaSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the StackedAreaSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public StackedAreaSeries<J> StackedArea<J>(string name, IQueryable<J> dataSource) where J : class
        {
            StackedAreaSeries<J> series = WithType<StackedAreaSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an StackedBarSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public StackedBarSeries<T> StackedBar(string name)
        {
            return WithType<StackedBarSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an StackedBarSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the StackedBarSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public StackedBarSeries<J> StackedBar<J>(string name, IQueryable<J> dataSource) where J : class
        {
            StackedBarSeries<J> series = WithType<StackedBarSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an StackedColumnSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public StackedColumnSeries<T> StackedColumn(string name)
        {
            return WithType<StackedColumnSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an StackedColumnSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the StackedColumnSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public StackedColumnSeries<J> StackedColumn<J>(string name, IQueryable<J> dataSource) where J : class
        {
            StackedColumnSeries<J> series = WithType<StackedColumnSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an StackedLineSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public StackedLineSeries<T> StackedLine(string name)
        {
            return WithType<StackedLineSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an StackedLineSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the StackedLineSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public StackedLineSeries<J> StackedLine<J>(string name, IQueryable<J> dataSource) where J : class
        {
            StackedLineSeries<J> series = WithType<StackedLineSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an StackedSplineSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public StackedSplineSeries<T> StackedSpline(string name)
        {
            return WithType<StackedSplineSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an StackedSplineSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the StackedSplineSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public StackedSplineSeries<J> StackedSpline<J>(string name, IQueryable<J> dataSource) where J : class
        {
            StackedSplineSeries<J> series = WithType<StackedSplineSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an StackedSplineAreaSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public StackedSplineAreaSeries<T> StackedSplineArea(string name)
        {
            return WithType<StackedSplineAreaSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an StackedSplineAreaSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the StackedSplineAreaSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public StackedSplineAreaSeries<J> StackedSplineArea<J>(string name, IQueryable<J> dataSource) where J : class
        {
            StackedSplineAreaSeries<J> series = WithType<StackedSplineAreaSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an Stacked100AreaSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public Stacked100AreaSeries<T> Stacked100Area(string name)
        {
            // As with the other stacked series, every Stacked100 call adds a separate entry, and
            // no grouping or totals are computed here.
            return WithType<Stacked100AreaSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an Stacked100AreaSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the Stacked100AreaSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public Stacked100AreaSeries<J> Stacked100Area<J>(string name, IQueryable<J> dataSource) where J : class
        {
            Stacked100AreaSeries<J> series = WithType<Stacked100AreaSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an Stacked100BarSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public Stacked100BarSeries<T> Stacked100Bar(string name)
        {
            return WithType<Stacked100BarSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an Stacked100BarSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the Stacked100BarSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public Stacked100BarSeries<J> Stacked100Bar<J>(string name, IQueryable<J> dataSource) where J : class
        {
            Stacked100BarSeries<J> series = WithType<Stacked100BarSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an Stacked100ColumnSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public Stacked100ColumnSeries<T> Stacked100Column(string name)
        {
            return WithType<Stacked100ColumnSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an Stacked100ColumnSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the Stacked100ColumnSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public Stacked100ColumnSeries<J> Stacked100Column<J>(string name, IQueryable<J> dataSource) where J : class
        {
            Stacked100ColumnSeries<J> series = WithType<Stacked100ColumnSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an Stacked100LineSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public Stacked100LineSeries<T> Stacked100Line(string name)
        {
            return WithType<Stacked100LineSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an Stacked100LineSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the Stacked100LineSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public Stacked100LineSeries<J> Stacked100Line<J>(string name, IQueryable<J> dataSource) where J : class
        {
            Stacked100LineSeries<J> series = WithType<Stacked100LineSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an Stacked100SplineSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public Stacked100SplineSeries<T> Stacked100Spline(string name)
        {
            return WithType<Stacked100SplineSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an Stacked100SplineSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the Stacked100SplineSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public Stacked100SplineSeries<J> Stacked100Spline<J>(string name, IQueryable<J> dataSource) where J : class
        {
            Stacked100SplineSeries<J> series = WithType<Stacked100SplineSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an Stacked100SplineAreaSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public Stacked100SplineAreaSeries<T> Stacked100SplineArea(string name)
        {
            return WithType<Stacked100SplineAreaSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an Stacked100SplineAreaSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the Stacked100SplineAreaSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public Stacked100SplineAreaSeries<J> Stacked100SplineArea<J>(string name, IQueryable<J> dataSource) where J : class
        {
            Stacked100SplineAreaSeries<J> series = WithType<Stacked100SplineAreaSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an AbsoluteVolumeOscillatorIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the AbsoluteVolumeOscillatorIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public AbsoluteVolumeOscillatorIndicator<J> AbsoluteVolumeOscillatorIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            // Indicators use the same add-then-assign order as plain series. The entry is listed
            // before its DataSource is set.
            AbsoluteVolumeOscillatorIndicator<J> series = WithType<AbsoluteVolumeOscillatorIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an AbsoluteVolumeOscillatorIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public AbsoluteVolumeOscillatorIndicator<T> AbsoluteVolumeOscillatorIndicator(string name)
        {
            return WithType<AbsoluteVolumeOscillatorIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an AccumulationDistributionIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the AccumulationDistributionIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public AccumulationDistributionIndicator<J> AccumulationDistributionIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            AccumulationDistributionIndicator<J> series = WithType<AccumulationDistributionIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an AccumulationDistributionIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public AccumulationDistributionIndicator<T> AccumulationDistributionIndicator(string name)
        {
            return WithType<AccumulationDistributionIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an AverageTrueRangeIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the AverageTrueRangeIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public AverageTrueRangeIndicator<J> AverageTrueRangeIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            AverageTrueRangeIndicator<J> series = WithType<AverageTrueRangeIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an AverageTrueRangeIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public AverageTrueRangeIndicator<T> AverageTrueRangeIndicator(string name)
        {
            return WithType<AverageTrueRangeIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an AverageDirectionalIndexIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the AverageDirectionalIndexIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public AverageDirectionalIndexIndicator<J> AverageDirectionalIndexIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            AverageDirectionalIndexIndicator<J> series = WithType<AverageDirectionalIndexIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an AverageDirectionalIndexIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public AverageDirectionalIndexIndicator<T> AverageDirectionalIndexIndicator(string name)
        {
            return WithType<AverageDirectionalIndexIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an BubbleSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the BubbleSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public BubbleSeries<J> Bubble<J>(string name, IQueryable<J> dataSource) where J : class
        {
            BubbleSeries<J> series = WithType<BubbleSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an BubbleSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public BubbleSeries<T> Bubble(string name)
        {
            return WithType<BubbleSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an HighDensityScatterSeries to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the HighDensityScatterSeries.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public HighDensityScatterSeries<J> HighDensityScatter<J>(string name, IQueryable<J> dataSource) where J : class
        {
            HighDensityScatterSeries<J> series = WithType<HighDensityScatterSeries<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an HighDensityScatterSeries to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public HighDensityScatterSeries<T> HighDensityScatter(string name)
        {
            return WithType<HighDensityScatterSeries<T>, T>(name);
        }

        /// <summary>
        /// adds an CrosshairLayer to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the CrosshairLayer.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public CrosshairLayer<J> CrosshairLayer<J>(string name, IQueryable<J> dataSource) where J : class
        {
            // Interaction layers go through the same path as data series. Each takes its own slot
            // in Series in call order, and the builder treats them no differently.
            CrosshairLayer<J> series = WithType<CrosshairLayer<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an CrosshairLayer to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public CrosshairLayer<T> CrosshairLayer(string name)
        {
            return WithType<CrosshairLayer<T>, T>(name);
        }

        /// <summary>
        /// adds an CategoryHighlightLayer to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the CategoryHighlightLayer.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public CategoryHighlightLayer<J> CategoryHighlightLayer<J>(string name, IQueryable<J> dataSource) where J : class
        {
            CategoryHighlightLayer<J> series = WithType<CategoryHighlightLayer<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an CategoryHighlightLayer to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public CategoryHighlightLayer<T> CategoryHighlightLayer(string name)
        {
            return WithType<CategoryHighlightLayer<T>, T>(name);
        }

        /// <summary>
        /// adds an CategoryItemHighlightLayer to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the CategoryItemHighlightLayer.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public CategoryItemHighlightLayer<J> CategoryItemHighlightLayer<J>(string name, IQueryable<J> dataSource) where J : class
        {
            CategoryItemHighlightLayer<J> series = WithType<CategoryItemHighlightLayer<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an CategoryItemHighlightLayer to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public CategoryItemHighlightLayer<T> CategoryItemHighlightLayer(string name)
        {
            return WithType<CategoryItemHighlightLayer<T>, T>(name);
        }

        /// <summary>
        /// adds an CategoryToolTipLayer to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the CategoryToolTipLayer.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public CategoryToolTipLayer<J> CategoryToolTipLayer<J>(string name, IQueryable<J> dataSource) where J : class
        {
            CategoryToolTipLayer<J> series = WithType<CategoryToolTipLayer<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an CategoryToolTipLayer to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public CategoryToolTipLayer<T> CategoryToolTipLayer(string name)
        {
            return WithType<CategoryToolTipLayer<T>, T>(name);
        }

        /// <summary>
        /// adds an ItemToolTipLayer to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the ItemToolTipLayer.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public ItemToolTipLayer<J> ItemToolTipLayer<J>(string name, IQueryable<J> dataSource) where J : class
        {
            ItemToolTipLayer<J> series = WithType<ItemToolTipLayer<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an ItemToolTipLayer to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public ItemToolTipLayer<T> ItemToolTipLayer(string name)
        {
            return WithType<ItemToolTipLayer<T>, T>(name);
        }

        /// <summary>
        /// adds an BollingerBandWidthIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public BollingerBandWidthIndicator<T> BollingerBandWidthIndicator(string name)
        {
            return WithType<BollingerBandWidthIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an BollingerBandWidthIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the BollingerBandWidthIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public BollingerBandWidthIndicator<J> BollingerBandWidthIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            BollingerBandWidthIndicator<J> series = WithType<BollingerBandWidthIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an ChaikinVolatilityIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public ChaikinVolatilityIndicator<T> ChaikinVolatilityIndicator(string name)
        {
            return WithType<ChaikinVolatilityIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an ChaikinVolatilityIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the ChaikinVolatilityIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public ChaikinVolatilityIndicator<J> ChaikinVolatilityIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            ChaikinVolatilityIndicator<J> series = WithType<ChaikinVolatilityIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an ChaikinOscillatorIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public ChaikinOscillatorIndicator<T> ChaikinOscillatorIndicator(string name)
        {
            return WithType<ChaikinOscillatorIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an ChaikinOscillatorIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the ChaikinOscillatorIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public ChaikinOscillatorIndicator<J> ChaikinOscillatorIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            ChaikinOscillatorIndicator<J> series = WithType<ChaikinOscillatorIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an CommodityChannelIndexIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public CommodityChannelIndexIndicator<T> CommodityChannelIndexIndicator(string name)
        {
            return WithType<CommodityChannelIndexIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an CommodityChannelIndexIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the CommodityChannelIndexIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public CommodityChannelIndexIndicator<J> CommodityChannelIndexIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            CommodityChannelIndexIndicator<J> series = WithType<CommodityChannelIndexIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an DetrendedPriceOscillatorIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public DetrendedPriceOscillatorIndicator<T> DetrendedPriceOscillatorIndicator(string name)
        {
            return WithType<DetrendedPriceOscillatorIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an DetrendedPriceOscillatorIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the DetrendedPriceOscillatorIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public DetrendedPriceOscillatorIndicator<J> DetrendedPriceOscillatorIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            DetrendedPriceOscillatorIndicator<J> series = WithType<DetrendedPriceOscillatorIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an EaseOfMovementIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public EaseOfMovementIndicator<T> EaseOfMovementIndicator(string name)
        {
            return WithType<EaseOfMovementIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an EaseOfMovementIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the EaseOfMovementIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public EaseOfMovementIndicator<J> EaseOfMovementIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            EaseOfMovementIndicator<J> series = WithType<EaseOfMovementIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an FastStochasticOscillatorIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public FastStochasticOscillatorIndicator<T> FastStochasticOscillatorIndicator(string name)
        {
            return WithType<FastStochasticOscillatorIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an FastStochasticOscillatorIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the FastStochasticOscillatorIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public FastStochasticOscillatorIndicator<J> FastStochasticOscillatorIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            FastStochasticOscillatorIndicator<J> series = WithType<FastStochasticOscillatorIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an ForceIndexIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public ForceIndexIndicator<T> ForceIndexIndicator(string name)
        {
            return WithType<ForceIndexIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an ForceIndexIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the ForceIndexIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public ForceIndexIndicator<J> ForceIndexIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            ForceIndexIndicator<J> series = WithType<ForceIndexIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an FullStochasticOscillatorIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public FullStochasticOscillatorIndicator<T> FullStochasticOscillatorIndicator(string name)
        {
            return WithType<FullStochasticOscillatorIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an FullStochasticOscillatorIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the FullStochasticOscillatorIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public FullStochasticOscillatorIndicator<J> FullStochasticOscillatorIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            FullStochasticOscillatorIndicator<J> series = WithType<FullStochasticOscillatorIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an MarketFacilitationIndexIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public MarketFacilitationIndexIndicator<T> MarketFacilitationIndexIndicator(string name)
        {
            return WithType<MarketFacilitationIndexIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an MarketFacilitationIndexIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the MarketFacilitationIndexIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public MarketFacilitationIndexIndicator<J> MarketFacilitationIndexIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            MarketFacilitationIndexIndicator<J> series = WithType<MarketFacilitationIndexIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an MassIndexIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public MassIndexIndicator<T> MassIndexIndicator(string name)
        {
            return WithType<MassIndexIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an MassIndexIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the MassIndexIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public MassIndexIndicator<J> MassIndexIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            MassIndexIndicator<J> series = WithType<MassIndexIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an MedianPriceIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public MedianPriceIndicator<T> MedianPriceIndicator(string name)
        {
            return WithType<MedianPriceIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an MedianPriceIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the MedianPriceIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public MedianPriceIndicator<J> MedianPriceIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            MedianPriceIndicator<J> series = WithType<MedianPriceIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an MoneyFlowIndexIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public MoneyFlowIndexIndicator<T> MoneyFlowIndexIndicator(string name)
        {
            return WithType<MoneyFlowIndexIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an MoneyFlowIndexIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the MoneyFlowIndexIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public MoneyFlowIndexIndicator<J> MoneyFlowIndexIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            MoneyFlowIndexIndicator<J> series = WithType<MoneyFlowIndexIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an MovingAverageConvergenceDivergenceIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public MovingAverageConvergenceDivergenceIndicator<T> MovingAverageConvergenceDivergenceIndicator(string name)
        {
            return WithType<MovingAverageConvergenceDivergenceIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an MovingAverageConvergenceDivergenceIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the MovingAverageConvergenceDivergenceIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public MovingAverageConvergenceDivergenceIndicator<J> MovingAverageConvergenceDivergenceIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            MovingAverageConvergenceDivergenceIndicator<J> series = WithType<MovingAverageConvergenceDivergenceIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an NegativeVolumeIndexIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public NegativeVolumeIndexIndicator<T> NegativeVolumeIndexIndicator(string name)
        {
            return WithType<NegativeVolumeIndexIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an NegativeVolumeIndexIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the NegativeVolumeIndexIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public NegativeVolumeIndexIndicator<J> NegativeVolumeIndexIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            NegativeVolumeIndexIndicator<J> series = WithType<NegativeVolumeIndexIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an OnBalanceVolumeIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public OnBalanceVolumeIndicator<T> OnBalanceVolumeIndicator(string name)
        {
            return WithType<OnBalanceVolumeIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an OnBalanceVolumeIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the OnBalanceVolumeIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public OnBalanceVolumeIndicator<J> OnBalanceVolumeIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            OnBalanceVolumeIndicator<J> series = WithType<OnBalanceVolumeIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an PercentagePriceOscillatorIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public PercentagePriceOscillatorIndicator<T> PercentagePriceOscillatorIndicator(string name)
        {
            return WithType<PercentagePriceOscillatorIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an PercentagePriceOscillatorIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the PercentagePriceOscillatorIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public PercentagePriceOscillatorIndicator<J> PercentagePriceOscillatorIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            PercentagePriceOscillatorIndicator<J> series = WithType<PercentagePriceOscillatorIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an PercentageVolumeOscillatorIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public PercentageVolumeOscillatorIndicator<T> PercentageVolumeOscillatorIndicator(string name)
        {
            return WithType<PercentageVolumeOscillatorIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an PercentageVolumeOscillatorIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the PercentageVolumeOscillatorIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public PercentageVolumeOscillatorIndicator<J> PercentageVolumeOscillatorIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            PercentageVolumeOscillatorIndicator<J> series = WithType<PercentageVolumeOscillatorIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an PositiveVolumeIndexIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public PositiveVolumeIndexIndicator<T> PositiveVolumeIndexIndicator(string name)
        {
            return WithType<PositiveVolumeIndexIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an PositiveVolumeIndexIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the PositiveVolumeIndexIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public PositiveVolumeIndexIndicator<J> PositiveVolumeIndexIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            PositiveVolumeIndexIndicator<J> series = WithType<PositiveVolumeIndexIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an PriceVolumeTrendIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public PriceVolumeTrendIndicator<T> PriceVolumeTrendIndicator(string name)
        {
            return WithType<PriceVolumeTrendIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an PriceVolumeTrendIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the PriceVolumeTrendIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public PriceVolumeTrendIndicator<J> PriceVolumeTrendIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            PriceVolumeTrendIndicator<J> series = WithType<PriceVolumeTrendIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an RateOfChangeAndMomentumIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public RateOfChangeAndMomentumIndicator<T> RateOfChangeAndMomentumIndicator(string name)
        {
            return WithType<RateOfChangeAndMomentumIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an RateOfChangeAndMomentumIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the RateOfChangeAndMomentumIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public RateOfChangeAndMomentumIndicator<J> RateOfChangeAndMomentumIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            RateOfChangeAndMomentumIndicator<J> series = WithType<RateOfChangeAndMomentumIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an RelativeStrengthIndexIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public RelativeStrengthIndexIndicator<T> RelativeStrengthIndexIndicator(string name)
        {
            return WithType<RelativeStrengthIndexIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an RelativeStrengthIndexIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the RelativeStrengthIndexIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public RelativeStrengthIndexIndicator<J> RelativeStrengthIndexIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            RelativeStrengthIndexIndicator<J> series = WithType<RelativeStrengthIndexIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an SlowStochasticOscillatorIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public SlowStochasticOscillatorIndicator<T> SlowStochasticOscillatorIndicator(string name)
        {
            return WithType<SlowStochasticOscillatorIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an SlowStochasticOscillatorIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the SlowStochasticOscillatorIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public SlowStochasticOscillatorIndicator<J> SlowStochasticOscillatorIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            SlowStochasticOscillatorIndicator<J> series = WithType<SlowStochasticOscillatorIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an StandardDeviationIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public StandardDeviationIndicator<T> StandardDeviationIndicator(string name)
        {
            return WithType<StandardDeviationIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an StandardDeviationIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the StandardDeviationIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public StandardDeviationIndicator<J> StandardDeviationIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            StandardDeviationIndicator<J> series = WithType<StandardDeviationIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an StochRSIIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public StochRSIIndicator<T> StochRSIIndicator(string name)
        {
            return WithType<StochRSIIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an StochRSIIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the StochRSIIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public StochRSIIndicator<J> StochRSIIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            StochRSIIndicator<J> series = WithType<StochRSIIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an TrixIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public TRIXIndicator<T> TrixIndicator(string name)
        {
            // The method is named TrixIndicator, but the type it builds is TRIXIndicator. Callers
            // use the first spelling, and the type keeps the second.
            return WithType<TRIXIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an TrixIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the TrixIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public TRIXIndicator<J> TrixIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            TRIXIndicator<J> series = WithType<TRIXIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an UltimateOscillatorIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public UltimateOscillatorIndicator<T> UltimateOscillatorIndicator(string name)
        {
            return WithType<UltimateOscillatorIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an UltimateOscillatorIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the UltimateOscillatorIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public UltimateOscillatorIndicator<J> UltimateOscillatorIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            UltimateOscillatorIndicator<J> series = WithType<UltimateOscillatorIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an WeightedCloseIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public WeightedCloseIndicator<T> WeightedCloseIndicator(string name)
        {
            return WithType<WeightedCloseIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an WeightedCloseIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the WeightedCloseIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public WeightedCloseIndicator<J> WeightedCloseIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            WeightedCloseIndicator<J> series = WithType<WeightedCloseIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an WilliamsPercentRIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public WilliamsPercentRIndicator<T> WilliamsPercentRIndicator(string name)
        {
            return WithType<WilliamsPercentRIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an WilliamsPercentRIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the WilliamsPercentRIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public WilliamsPercentRIndicator<J> WilliamsPercentRIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            WilliamsPercentRIndicator<J> series = WithType<WilliamsPercentRIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an BollingerBandsOverlay to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public BollingerBandsOverlay<T> BollingerBandsOverlay(string name)
        {
            // Overlays are added as ordinary entries. Their position in Series follows call order
            // like any other series.
            return WithType<BollingerBandsOverlay<T>, T>(name);
        }

        /// <summary>
        /// adds an BollingerBandsOverlay to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the BollingerBandsOverlay.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public BollingerBandsOverlay<J> BollingerBandsOverlay<J>(string name, IQueryable<J> dataSource) where J : class
        {
            BollingerBandsOverlay<J> series = WithType<BollingerBandsOverlay<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an PriceChannelOverlay to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public PriceChannelOverlay<T> PriceChannelOverlay(string name)
        {
            return WithType<PriceChannelOverlay<T>, T>(name);
        }

        /// <summary>
        /// adds an PriceChannelOverlay to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the PriceChannelOverlay.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public PriceChannelOverlay<J> PriceChannelOverlay<J>(string name, IQueryable<J> dataSource) where J : class
        {
            PriceChannelOverlay<J> series = WithType<PriceChannelOverlay<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }

        /// <summary>
        /// adds an CustomIndicator to the Series with the specified name.
        /// </summary>
        /// <param name="name">The name of the series</param>
        /// <returns></returns>
        public CustomIndicator<T> CustomIndicator(string name)
        {
            // Only the name and, in the other overload, the data source are set here. Everything
            // else about the indicator has to be configured on the returned object.
            return WithType<CustomIndicator<T>, T>(name);
        }

        /// <summary>
        /// adds an CustomIndicator to the Series with the specified name and data source.
        /// </summary>
        /// <typeparam name="J">The type of items in the DataSource property of the CustomIndicator.</typeparam>
        /// <param name="name">The name of the series</param>
        /// <param name="dataSource">The item source property for the series</param>
        /// <returns></returns>
        public CustomIndicator<J> CustomIndicator<J>(string name, IQueryable<J> dataSource) where J : class
        {
            // The data source is assigned after the entry is already listed, as in Area<J>. A
            // failing or null dataSource therefore leaves the entry in Series.
            CustomIndicator<J> series = WithType<CustomIndicator<J>, J>(name);
            series.Model.DataSource = dataSource;
            return series;
        }
    }
}
