namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Base class for horizontal range category series.
	/// </summary>
	/// <typeparam name="T">The type of the data items in the <see cref="Series.ItemsSource"/>.</typeparam>
	public abstract class HorizontalRangeCategorySeries<T, M, A> 
		: RangeCategorySeries<T, M, A>
		where T : class
		where M : HorizontalRangeCategorySeriesModel, new()
		where A : HorizontalRangeCategorySeries<T, M, A>
	{
		/// <summary>
		/// Sets the name of the X Axis that applies to the series.
		/// </summary>
		/// <param name="xAxis"></param>
		/// <returns></returns>
		public A XAxis(string xAxis)
        {
			// Returns A rather than this class so chaining keeps the concrete series type and its
			// extra setters.
			this.Model.XAxis = xAxis;
            return (A)(object)this;
        }

        

		/// <summary>
		/// Sets the name of the Y Axis that applies to the series.
		/// </summary>
		/// <param name="yAxis"></param>
		/// <returns></returns>
		public A YAxis(string yAxis)
        {
			this.Model.YAxis = yAxis;
            return (A)(object)this;
        }

        
	}	
}
