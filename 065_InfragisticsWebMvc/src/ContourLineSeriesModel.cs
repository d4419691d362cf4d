namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Defines a contour line series model.
    /// </summary>
    public class ContourLineSeriesModel : XYTriangulatingSeriesModel
    {
        /// <summary>
        /// Gets or sets the value path.
        /// </summary>
        public string ValueMemberPath
        {
            get
            {
                // Null until a value path has been set.
                return GetString("valueMemberPath");
            }

            set
            {
                // Stored under "valueMemberPath", the key the client reads.
                SetString("valueMemberPath", value);
            }
        }
    }
}
