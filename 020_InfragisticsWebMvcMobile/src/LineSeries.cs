namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Renders a line series for plotting charts
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class LineSeries<T>
		: HorizontalAnchoredCategorySeries<T, LineSeriesModel, LineSeries<T>>
		where T : class
	{
		/// <summary>
		/// Indicates how values are treated in plotting the LineSeries.
		/// </summary>
		/// <param name="unknownValuePlotting"></param>
		/// <returns></returns>
		public LineSeries<T> UnknownValuePlotting(UnknownValuePlotting unknownValuePlotting)
        {
			// Stored as a camel-cased enum string for the client; leaving it unset keeps the
			// client default for gaps in data.
			this.Model.UnknownValuePlotting = unknownValuePlotting;
            return this;
        }	
	}
}
