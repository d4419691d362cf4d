namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents the chart type of the category chart or category series.
    /// </summary>
    public enum CategoryChartType
    {
        /// <summary>
        /// No filled regions. Plotted category items are connected with a stroke.
        /// </summary>
        Line,

        /// <summary>
        /// Plotted category items are connected and the region below them is filled.
        /// </summary>
        Area,

        /// <summary>
        /// Plotted category items are represented with vertical rectangular bars.
        /// </summary>
        Column,

        /// <summary>
        /// No filled regions and no stroke. Plotted category items are represented with markers.
        /// </summary>
        Point,

        /// <summary>
        /// Stepped version of the <see cref="CategoryChartType.Line"/> type.
        /// </summary>
        StepLine,

        /// <summary>
        /// Stepped version of the <see cref="CategoryChartType.Area"/> type.
        /// </summary>
        StepArea,

        /// <summary>
        /// Curved version of the <see cref="CategoryChartType.Line"/> type.
        /// </summary>
        Spline,

        /// <summary>
        /// Curved version of the <see cref="CategoryChartType.Area"/> type.
        /// </summary>
        SplineArea,

        /// <summary>
        /// Plotted category items are represented with bars showing the change between consecutive values.
        /// </summary>
        Waterfall,

        /// <summary>
        /// Specifies the chart type automatically calculated by the chart. 
        /// </summary>
        Auto
    }
}
