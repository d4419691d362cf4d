namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Represents stacked data presented as column series with the maximum values of all stacks rendered with a height of 100%.
	/// </summary>
	/// <typeparam name="T">The item type of the <see cref="Stacked100ColumnSeries&lt;T&gt;"/>.</typeparam>
	public class Stacked100ColumnSeries<T>:
		StackedColumnSeries<T, Stacked100ColumnSeriesModel, Stacked100ColumnSeries<T>> where T : class
    {
		/// <summary>
		/// Initializes a new instance of the <see cref="Stacked100ColumnSeries&lt;T&gt;"/> class.
		/// </summary>
		public Stacked100ColumnSeries()
			: base()
		{
		}
    }
}
