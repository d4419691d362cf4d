using System.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Xunit;

namespace Win.Tests
{
	public class PartsChartDataSeriesTests
	{
		/// <summary>
		/// Counts redraw requests; a request at any level other than LayerLevelCache fails the test
		/// at once.
		/// </summary>
		private class Chart : IChartComponent
		{
			public int Invalidations;

			public void Invalidate(CacheLevel level)
			{
				Assert.Equal(CacheLevel.LayerLevelCache, level);
				this.Invalidations++;
			}
		}

		// A concrete series as the chart's XY series would be: its points and column bindings.
		private class XYSeries : SeriesBase
		{
			public readonly XYDataPointCollection Points = new XYDataPointCollection();
			public readonly NumericSeriesDataAppearance Data = new NumericSeriesDataAppearance();

			public override IProvideDataPoints ProvidePoints() { return this.Points; }
			protected override SeriesDataAppearance GetDataAppearance() { return this.Data; }
			/// <summary>
			/// OnClone returns a new series with no points of its own.
			/// </summary>
			protected override ISeries OnClone() { return new XYSeries(); }
		}

		[Fact]
		public void DataBindDropsBoundPointsAndRedrawsOnceForEachChangeOfTheTable()
		{
			var table = new DataTable();
			table.Columns.Add("Value", typeof(double));
			var chart = new Chart();
			var series = new XYSeries();
			series.Data.DataSource = table;
			series.Data.ValueColumn = "Value";
			series.ChartComponent = chart;

			// With updates held back, filling and binding the points does not redraw.
			series.SetNoUpdate(true);
			var own = new XYDataPoint();
			// Points flagged DataBound are the ones DataBind discards; the unflagged point must
			// survive.
			series.Points.Add(new XYDataPoint { DataBound = true });
			series.Points.Add(own);
			series.Points.Add(new XYDataPoint { DataBound = true });
			series.DataBind();
			Assert.Equal(1, series.Points.Count);
			Assert.Same(own, series.Points[0]);
			Assert.Equal(0, chart.Invalidations);

			// A second bind replaces the table handler rather than adding another one.
			series.DataBind();
			// One row added must give exactly one invalidation; a handler left over from the first
			// bind would make it two.
			table.Rows.Add(1.5);
			Assert.Equal(1, chart.Invalidations);
		}

		[Fact]
		public void TreeMapPointsSortBySizeAndCloneToCopies()
		{
			var points = new TreeMapDataPointCollection();
			points.AddRange(new[] { new TreeMapDataPoint { SizeValue = 5 }, new TreeMapDataPoint { SizeValue = 1 }, new TreeMapDataPoint { SizeValue = 3 } });

			points.Sort();
			// Sort orders by SizeValue ascending; Reverse then puts the largest first.
			Assert.Equal(new double[] { 1, 3, 5 }, System.Array.ConvertAll(points.ToArray(), p => p.SizeValue));
			points.Reverse();
			Assert.Equal(5, points[0].SizeValue);

			TreeMapDataPointCollection copy = points.Clone();
			Assert.Equal(3, copy.Count);
			// Clone copies each point, so the copies are distinct objects with equal sizes.
			Assert.NotSame(points[0], copy[0]);
			Assert.Equal(points[0].SizeValue, copy[0].SizeValue);
		}
	}
}
