namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents the base for series of shapes rendered on the geographic map.
    /// </summary>
    public abstract class GeographicShapeSeriesBaseModel : GeographicMapSeriesHostModel
    {
        #region Properties

        #region Public

        /// <summary>
        /// Gets or sets the path of the property holding the shape of each item.
        /// </summary>
        public string ShapeMemberPath
        {
            get
            {
                return (string)this.GetString("shapeMemberPath");
            }
            set
            {
                this.SetString("shapeMemberPath", value);
            }
        }

        /// <summary>
        /// Gets or sets the resolution used to filter the shapes.
        /// </summary>
        public double? ShapeFilterResolution
        {
            get
            {
                return this.GetDouble("shapeFilterResolution");
            }
            set
            {
                this.SetDouble("shapeFilterResolution", value);
            }
        }

        /// <summary>
        /// Gets or sets the source of the shape data.
        /// </summary>
        public string ShapeDataSource
        {
            get
            {
                return (string)this.GetString("shapeDataSource");
            }
            set
            {
                this.SetString("shapeDataSource", value);
            }
        }

        /// <summary>
        /// Gets or sets the database source.
        /// </summary>
        public string DatabaseSource
        {
            get
            {
                return (string)this.GetString("databaseSource");
            }
            set
            {
                this.SetString("databaseSource", value);
            }
        }

        /// <summary>
        /// Gets or sets the style of the shapes.
        /// </summary>
        public ShapeStyleModel ShapeStyle
        {
            get
            {
                return this.GetValueModel<ShapeStyleModel>("shapeStyle");
            }
            set
            {
                this.SetModel<ShapeStyleModel>("shapeStyle", value);
            }
        }

        /// <summary>
        /// Gets or sets the script that selects the style of each shape.
        /// </summary>
        public string ShapeStyleSelector
        {
            get
            {
                // Stored as a JavaScript literal rather than a quoted string, so the text is
                // emitted as script into the page.
                return this.GetJSLiteral("shapeStyleSelector");
            }
            set
            {
                this.SetJSLiteral("shapeStyleSelector", value);
            }
        }

        #endregion
        #endregion
    }
}
