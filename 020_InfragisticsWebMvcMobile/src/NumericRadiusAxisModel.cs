namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Model for a NumericRadiusAxis
	/// </summary>
	public class NumericRadiusAxisModel : NumericAxisBaseModel
	{
		/// <summary>
		/// Gets or sets the outer radius extent scale factor of the NumericRadiusAxis.
		/// </summary>
		public double? RadiusExtentScale
		{
			// Values are passed through without range checks.
			get { return this.GetDouble("radiusExtentScale"); }
			set { this.SetDouble("radiusExtentScale", value); }
		}

		/// <summary>
		/// Gets or sets the inner radius extent scale factor of the NumericRadiusAxis.
		/// </summary>
		public double? InnerRadiusExtentScale
		{
			get { return this.GetDouble("innerRadiusExtentScale"); }
			set { this.SetDouble("innerRadiusExtentScale", value); }
		}
	}
}
