/*
 * Collects a map's series in the order they are added. Each method creates a series through
 * WithType, which adds the series model to the list and names it, then returns the series so the
 * caller can keep setting it. Every series type comes in two forms. One uses the map's own row
 * type T. The other takes a different row type J together with an IQueryable that is stored as
 * that series' own data source.
 */
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Web.Mvc
{
    public class MapSeriesBuilder<T> where T : class
    {
        /// <summary>
        /// Map.Series reads this list after the caller's callback returns.
        /// </summary>
        public List<SeriesModel> Series { get { return _series; } }
		private List<SeriesModel> _series = new List<SeriesModel>();

        /// <summary>
        /// Series names are not checked for duplicates, and a series stays in the list even if the
        /// caller sets nothing else on it.
        /// </summary>
        TSeries WithType<TSeries, J>(string name) where TSeries : SeriesBase<J>, new()
        {
			var series = new TSeries();
			_series.Add(series.SeriesModel);
			series.SeriesModel.Name = name;
			return series;
		}

		public GeographicPolylineSeries<J> GeographicPolyline<J>(string name, IQueryable<J> dataSource) where J : class
        {
			var series = WithType<GeographicPolylineSeries<J>, J>(name);
			// The source goes on this series' own model, so it can draw rows of a type other than
			// the map's T.
			series.Model.DataSource = dataSource;
			return series;
        }

		public GeographicPolylineSeries<T> GeographicPolyline(string name)
        {
			// Sets no data source here; the series is typed to the map's rows T.
			return WithType<GeographicPolylineSeries<T>, T>(name);
		}

		public GeographicScatterAreaSeries<J> GeographicScatterArea<J>(string name, IQueryable<J> dataSource) where J : class
        {
			var series = WithType<GeographicScatterAreaSeries<J>, J>(name);
			series.Model.DataSource = dataSource;
			return series;
        }

		public GeographicScatterAreaSeries<T> GeographicScatterArea(string name)
        {
			return WithType<GeographicScatterAreaSeries<T>, T>(name);
		}

		public GeographicContourLineSeries<J> GeographicContourLine<J>(string name, IQueryable<J> dataSource) where J : class
        {
			var series = WithType<GeographicContourLineSeries<J>, J>(name);
			series.Model.DataSource = dataSource;
			return series;
        }

		public GeographicContourLineSeries<T> GeographicContourLine(string name)
        {
			return WithType<GeographicContourLineSeries<T>, T>(name);
		}

		public GeographicShapeSeries<J> GeographicShape<J>(string name, IQueryable<J> dataSource) where J : class
        {
			var series = WithType<GeographicShapeSeries<J>, J>(name);
			series.Model.DataSource = dataSource;
			return series;
        }

		public GeographicShapeSeries<T> GeographicShape(string name)
        {
			return WithType<GeographicShapeSeries<T>, T>(name);
		}

		public GeographicSymbolSeries<J> GeographicSymbol<J>(string name, IQueryable<J> dataSource) where J : class
        {
			var series = WithType<GeographicSymbolSeries<J>, J>(name);
			series.Model.DataSource = dataSource;
			return series;
        }

		public GeographicSymbolSeries<T> GeographicSymbol(string name)
        {
			return WithType<GeographicSymbolSeries<T>, T>(name);
		}

		public GeographicProportionalSymbolSeries<J> GeographicProportionalSymbol<J>(string name, IQueryable<J> dataSource) where J : class
        {
			var series = WithType<GeographicProportionalSymbolSeries<J>, J>(name);
			series.Model.DataSource = dataSource;
			return series;
        }

		public GeographicProportionalSymbolSeries<T> GeographicProportionalSymbol(string name)
        {
			return WithType<GeographicProportionalSymbolSeries<T>, T>(name);
		}

		public GeographicHighDensityScatterSeries<J> GeographicHighDensityScatter<J>(string name, IQueryable<J> dataSource) where J : class
        {
			var series = WithType<GeographicHighDensityScatterSeries<J>, J>(name);
			series.Model.DataSource = dataSource;
			return series;
        }

		public GeographicHighDensityScatterSeries<T> GeographicHighDensityScatter(string name)
        {
			return WithType<GeographicHighDensityScatterSeries<T>, T>(name);
		}
    }
}
