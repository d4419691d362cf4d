using Infragistics.UltraChart.Shared.Providers;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>A chart component's settings by their dotted property paths, as the chart designer reads and writes them.</summary>
	public static class ChartComponentProperties
	{
		/// <summary>The setting at the path ("Legend.Visible"); null when the component has no such setting.</summary>
		public static object GetProperty( this IChartComponent component, string path )
		{
			return DVS.DigAndGetProperty( path, component );
		}

		public static void SetProperty( this IChartComponent component, string path, object value )
		{
			DVS.DigAndSetProperty( path, component, value );
		}

		/// <summary>The component's appearance object of the given kind.</summary>
		public static object GetChartAppearance( this IChartComponent component, ChartAppearanceTypes type )
		{
			return ((Infragistics.Win.UltraWinChart.UltraChart)component).CompositeChart;
		}
	}
}
