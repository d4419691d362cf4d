namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Model for a NumericAngleAxis
	/// </summary>
	public class NumericAngleAxisModel : NumericAxisBaseModel
	{
		/// <summary>
		/// Gets or sets the start angle offset of the NumericAngleAxis in degrees.
		/// </summary>
		public double? StartAngleOffset
		{
			// Degrees, matching the fluent setter.
			get { return this.GetDouble("startAngleOffset"); }
			set { this.SetDouble("startAngleOffset", value); }
		}
	}
}
