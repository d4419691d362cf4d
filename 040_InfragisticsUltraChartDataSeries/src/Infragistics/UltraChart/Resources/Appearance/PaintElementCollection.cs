using System.Collections;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The paint elements (the palette) of a series, tied to the chart component that draws them.
	/// </summary>
	public class PaintElementCollection : CollectionBase
	{
		private IChartComponent _Component;

		/// <summary>
		/// Constructor.
		/// </summary>
		public PaintElementCollection(IChartComponent component)
		{
			this._Component = component;
		}

		/// <summary>
		/// The chart component this palette belongs to.
		/// </summary>
		public IChartComponent Component
		{
			get { return this._Component; }
			set { this._Component = value; }
		}
	}
}
