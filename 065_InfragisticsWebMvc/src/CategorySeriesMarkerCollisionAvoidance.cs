namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Specifies possible collision avoidance actions that can be applied by the category chart to series markers. 
    /// </summary>
    public enum CategorySeriesMarkerCollisionAvoidance
    {
        /// <summary>
        /// Specifies no collision avoidance to series markers.
        /// </summary>
        None,

        /// <summary>
        /// Specifies markers that cannot be placed without collisions are omitted.
        /// </summary>
        Omit
    }
}
