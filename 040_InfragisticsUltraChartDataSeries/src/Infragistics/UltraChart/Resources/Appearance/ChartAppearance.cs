using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// An appearance object of a chart: a change to it draws its chart again.
	/// </summary>
	public abstract class ChartAppearance
	{
		private IChartComponent component;

		/// <summary>The chart drawn again when this appearance changes.</summary>
		public void SetComponent( IChartComponent component )
		{
			this.component = component;
		}

		protected void OnChanged()
		{
			if ( null != this.component )
				this.component.Invalidate( CacheLevel.LayerLevelCache );
		}
	}
}
