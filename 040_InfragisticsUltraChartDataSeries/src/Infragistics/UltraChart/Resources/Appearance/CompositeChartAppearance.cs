using System.Collections.Generic;
using Infragistics.UltraChart.Data.Series;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>A chart of several layers: its areas, layers, legends and series.</summary>
	public class CompositeChartAppearance : ChartAppearance
	{
		private readonly List<ChartArea> chartAreas = new List<ChartArea>();
		private readonly List<ChartLayerAppearance> chartLayers = new List<ChartLayerAppearance>();
		private readonly List<CompositeLegend> legends = new List<CompositeLegend>();
		private readonly List<ISeries> series = new List<ISeries>();

		public List<ChartArea> ChartAreas { get { return this.chartAreas; } }
		public List<ChartLayerAppearance> ChartLayers { get { return this.chartLayers; } }
		public List<CompositeLegend> Legends { get { return this.legends; } }
		public List<ISeries> Series { get { return this.series; } }
	}

	/// <summary>An area of a composite chart.</summary>
	public class ChartArea : ChartAppearance
	{
	}

	/// <summary>A layer of a composite chart.</summary>
	public class ChartLayerAppearance : ChartAppearance
	{
	}

	/// <summary>A legend of a composite chart.</summary>
	public class CompositeLegend : ChartAppearance
	{
	}
}
