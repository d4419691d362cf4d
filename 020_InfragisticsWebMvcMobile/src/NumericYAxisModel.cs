namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Model for a numeric Y-axis in maps
	/// </summary>
	public class NumericYAxisModel : StraightNumericAxisBaseModel
	{
		/// <summary>
		/// Initializes a new instance of the NumericYAxisModel class
		/// </summary>
        public NumericYAxisModel()
        {
        }

		/// <summary>
		/// Initializes a new instance of the NumericYAxisModel class with the given axis name
		/// </summary>
		/// <param name="name"></param>
        public NumericYAxisModel(string name)
        {
            // The name is what series use in XAxis and YAxis to refer to this axis, so it must be
            // unique within the chart.
            this.Name = name;
        }
	}
}
