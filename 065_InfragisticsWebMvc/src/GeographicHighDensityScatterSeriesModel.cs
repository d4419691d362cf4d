namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Defines a geographic high density scatter series model.
    /// </summary>
    public class GeographicHighDensityScatterSeriesModel : GeographicMapSeriesHostModel
    {
        /// <summary>
        /// Gets or sets the latitude member path.
        /// </summary>
        public string LatitudeMemberPath
        {
            get 
            { 
                // Null until the latitude path has been set.
                return GetString("latitudeMemberPath"); 
            }

            set 
            {
                SetString("latitudeMemberPath", value); 
            }
        }

        /// <summary>
        /// Gets or sets the longitude member path.
        /// </summary>
        public string LongitudeMemberPath
        {
            get
            {
                return GetString("longitudeMemberPath");
            }

            set
            {
                SetString("longitudeMemberPath", value);
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether to use brute force to compute heat maps.
        /// </summary>
        public bool? UseBruteForce
        {
            get
            {
                // Null means the option was never set, which is different from false.
                return GetBool("useBruteForce");
            }
            set
            {
                SetBool("useBruteForce", value);
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether to load the heat map progressively.
        /// </summary>
        public bool? ProgressiveLoad
        {
            get
            {
                // Null means the option was never set, which is different from false.
                return GetBool("progressiveLoad");
            }
            set
            {
                SetBool("progressiveLoad", value);
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether mouse over is enabled.
        /// </summary>
        public bool? MouseOverEnabled
        {
            get
            {
                // Null means the option was never set, which is different from false.
                return GetBool("mouseOverEnabled");
            }
            set
            {
                SetBool("mouseOverEnabled", value);
            }
        }

        /// <summary>
        /// Gets or sets the heat map minimum value.
        /// </summary>
        public double? HeatMinimum
        {
            get
            {
                // Null means no minimum has been set.
                return GetDouble("heatMinimum");
            }
            set
            {
                SetDouble("heatMinimum", value);
            }
        }

        /// <summary>
        /// Gets or sets the heat map maximum value.
        /// </summary>
        public double? HeatMaximum
        {
            get
            {
                // Null means no maximum has been set.
                return GetDouble("heatMaximum");
            }
            set
            {
                SetDouble("heatMaximum", value);
            }
        }

        /// <summary>
        /// Gets or sets the point extent.
        /// </summary>
        public int? PointExtent
        {
            get
            {
                // Null means no point extent has been set.
                return GetInt("pointExtent");
            }
            set
            {
                SetInt("pointExtent", value);
            }
        }
    }
}
