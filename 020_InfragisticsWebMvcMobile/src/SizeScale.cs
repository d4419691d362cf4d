/*
 * Holds the size scale wrapper and model, the stacked series classes and a fragment builder.
 * SizeScale setters write the minimum, maximum, logarithm flag and base into a SizeScaleModel. Its
 * getters unwrap nullable store values, so each value must be set before it is read. The stacked
 * series bind a row type and a model type to their base. The bar and column series also set corner
 * radii, and StackedFragmentSeriesBuilder collects fragment models in order.
 */
using System;
using System.Collections.Generic;
using Infragistics.Web.Mvc.Mobile;


namespace Infragistics.Web.Mvc
{
    [Serializable]
    public class SizeScale
    {
        public SizeScaleModel Model { get { return _model; } }
        private SizeScaleModel _model = new SizeScaleModel();

        public SizeScale MinimumValue(double minimumValue)
        {
            Model.MinimumValue = minimumValue;
            return this;
        }

        public SizeScale MaximumValue(double maximumValue)
        {
            Model.MaximumValue = maximumValue;
            return this;
        }

        public SizeScale IsLogarithmic(bool isLogarithmic)
        {
            Model.IsLogarithmic = isLogarithmic;
            return this;
        }

        /// <summary>
        /// The base is only stored; nothing here checks it against IsLogarithmic or rejects values
        /// such as 0 or 1.
        /// </summary>
        public SizeScale LogarithmBase(int logarithmBase)
        {
            Model.LogarithmBase = logarithmBase;
            return this;
        }
    }

	public class SizeScaleModel : MobileModelBase
    {
		public double MinimumValue
        {
            // .Value is taken, so reading an unset minimum throws if GetDouble returns null; the
            // same holds for MaximumValue.
            get { return GetDouble("minimumValue").Value; }
            set { SetDouble("minimumValue", value); }
        }


		public double MaximumValue
        {
            get { return GetDouble("maximumValue").Value; }
            set { SetDouble("maximumValue", value); }
        }


		public bool IsLogarithmic
        {
            // Same rule for the flag: read IsLogarithmic only after it has been set.
            get { return GetBool("isLogarithmic").Value; }
            set { SetBool("isLogarithmic", value); }
        }


		public int LogarithmBase
        {
            // GetInt's nullable result is unwrapped as well, so an unset base throws if the stored
            // value is null.
            get { return GetInt("logarithmBase").Value; }
            set { SetInt("logarithmBase", value); }
        }
    }


	/// <summary>
	/// Adds no settings of its own; everything comes from HorizontalStackedSeriesBase.
	/// </summary>
	public class StackedAreaSeries<T> : HorizontalStackedSeriesBase<T, StackedAreaSeriesModel, StackedAreaSeries<T>> where T : class
	{
}

	/// <summary>
	/// Bar uses the vertical stacked base, while column, line and the area series use the
	/// horizontal one.
	/// </summary>
	public class StackedBarSeries<T> : VerticalStackedSeriesBase<T, StackedBarSeriesModel, StackedBarSeries<T>> where T : class
	{
		public StackedBarSeries<T> RadiusX(double radiusX)
        {
			Model.RadiusX = radiusX;
			return this;
		}


		public StackedBarSeries<T> RadiusY(double radiusY)
        {
			Model.RadiusY = radiusY;
			return this;
        }
    }

	public class StackedColumnSeries<T> : HorizontalStackedSeriesBase<T, StackedColumnSeriesModel, StackedColumnSeries<T>> where T : class
	{
		/// <summary>
		/// The radius is stored as given, with no check for negative values.
		/// </summary>
		public StackedColumnSeries<T> RadiusX(double radiusX)
        {
			Model.RadiusX = radiusX;
			return this;
		}


		public StackedColumnSeries<T> RadiusY(double radiusY)
        {
			Model.RadiusY = radiusY;
			return this;
        }
    }

	public class StackedFragmentSeriesBuilder<T> where T : class
	{
		public List<StackedFragmentSeriesModel> Series { get { return _series; } }
		private List<StackedFragmentSeriesModel> _series = new List<StackedFragmentSeriesModel>();

		/// <summary>
		/// Follows the same pattern as MapSeriesBuilder.WithType: the fragment model is added to
		/// the list, then named, and the series is returned.
		/// </summary>
		TSeries WithType<TSeries, J>(string name) where TSeries : StackedFragmentSeriesBase<J>, new()
		{
			var series = new TSeries();
			_series.Add(series.SeriesModel);
			series.SeriesModel.Name = name;
			return series;
		}

		/// <summary>
		/// Fragments always use the builder's T; there is no overload that takes a separate source.
		/// </summary>
		public StackedFragmentSeries<T> Fragment(string name)
		{
			return WithType<StackedFragmentSeries<T>, T>(name);
		}

	}

	public class StackedLineSeries<T> : HorizontalStackedSeriesBase<T, StackedLineSeriesModel, StackedLineSeries<T>> where T : class
	{
}

	public class StackedSplineAreaSeries<T> : HorizontalStackedSeriesBase<T, StackedSplineAreaSeriesModel, StackedSplineAreaSeries<T>> where T : class
	{
}

	public class StackedSplineSeries<T> : HorizontalStackedSeriesBase<T, StackedSplineSeriesModel, StackedSplineSeries<T>> where T : class
	{
}
}
