namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Model for a line series
	/// </summary>
	public class LineSeriesModel : HorizontalAnchoredCategorySeriesModel
	{
		/// <summary>
		/// Indicates how values are treated in plotting the LineSeries.
		/// </summary>
		public UnknownValuePlotting? UnknownValuePlotting
		{
			// The getter returns null when the option was never set.
			get { return this.GetStringEnum<UnknownValuePlotting>("unknownValuePlotting"); }
			set { this.SetCamelizedStringEnum<UnknownValuePlotting>("unknownValuePlotting", value); }
		}
	}
}
