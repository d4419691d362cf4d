namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Defines a geographic contour line series model.
    /// </summary>
    public class GeographicContourLineSeriesModel : GeographicXYTriangulatingSeriesModel
    {
        /// <summary>
        /// Gets or sets the value path.
        /// </summary>
        public string ValueMemberPath
        {
            get
            {
                return GetString("valueMemberPath");
            }

            set
            {
                SetString("valueMemberPath", value);
            }
        }

        /// <summary>
        /// Gets or sets a value that overrides the internal mechanism used to create the colors that will be displayed in this series according to its values. This property accepts JavaScript string arguments representing a simple fill operation.
        /// </summary>
        public FillScaleBaseModel FillScale
        {
            get
            {
                // Read as a nested model, not as a string.
                return GetValue<FillScaleBaseModel>("fillScale");
            }

            set
            {
                // Stored under "fillScale" as a nested object in the options.
                SetValue<FillScaleBaseModel>("fillScale", value);
            }
        }

        /// <summary>
        /// Gets or sets a value that allows you to provide a custom implementation for this specific contour series to use in determining the z-index based on series object properties. If provided, you should accept an argument of type Series and return a number representing a z-index. Providing a valueResolver overrides any custom implementation that may be provided at the chart level.
        /// </summary>
        public ContourValueResolverModel ValueResolver
        {
            get
            {
                // Read as a nested model, not as a string.
                return GetValue<ContourValueResolverModel>("valueResolver");
            }

            set
            {
                // Stored under "valueResolver" as a nested object.
                SetValue<ContourValueResolverModel>("valueResolver", value);
            }
        }
    }
}
