namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Represents polylines rendered on the geographic map.
    /// </summary>
    /// <typeparam name="T">The item type of the series.</typeparam>
    public class GeographicPolylineSeries<T> :
        GeographicShapeSeriesBase<T, GeographicPolylineSeriesModel, GeographicPolylineSeries<T>> where T : class
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GeographicPolylineSeries&lt;T&gt;"/> class.
        /// </summary>
        public GeographicPolylineSeries()
            : base()
        {
        }
    }
}
