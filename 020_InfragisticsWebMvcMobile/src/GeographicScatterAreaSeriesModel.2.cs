namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Model for a scatter area series whose data is geographic
	/// </summary>
	public class GeographicScatterAreaSeriesModel : GeographicXYTriangulatingSeriesModel
	{	
		/// <summary>
        /// Gets or sets the member path containing color data for the specified data item
        /// </summary>
        public string ColorMemberPath
        {
            // Only meaningful together with ColorScale, which maps the value read from this member
            // to a shade.
            get { return this.GetString("colorMemberPath"); }
            set { this.SetString("colorMemberPath", value); }
        }

        /// <summary>
        /// Gets or sets a color scale instance that is used to transform a color value (as determined by the ColorMemberPath) to a color shade
        /// </summary>
        public ColorScaleBaseModel ColorScale
        {
            // Stored as a nested model under the "colorScale" key; setting null goes through
            // SetValue, whose handling of null decides whether the option is dropped.
            get { return this.GetValue<ColorScaleBaseModel>("colorScale"); }
            set { this.SetValue("colorScale", value); }
        }		
	}
}
