namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Defines a geographic scatter area series model.
    /// </summary>
    public class GeographicScatterAreaSeriesModel : GeographicXYTriangulatingSeriesModel
    {
        /// <summary>
        /// Gets or sets a value that provides the data source member path for the color.
        /// </summary>
        public string ColorMemberPath
        {
            get
            {
                // Null until the color path has been set.
                return GetString("colorMemberPath");
            }

            set
            {
                SetString("colorMemberPath", value);
            }
        }

        /// <summary>
        /// Gets or sets a value that overrides the internal mechanism used to create the colors that will be displayed in this series according to its values. This property accepts JavaScript string arguments representing a simple color operation.
        /// </summary>
        public ColorScaleBaseModel ColorScale
        {
            get
            {
                // Read as a nested model, not as a string.
                return GetValue<ColorScaleBaseModel>("colorScale");
            }

            set
            {
                // Stored under "colorScale" as a nested object in the options.
                SetValue<ColorScaleBaseModel>("colorScale", value);
            }
        }
    }
}
