namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Defines a <see cref="LayoutConfigurationItem">LayoutConfigurationItem</see> Model for components (igTileManager)
    /// </summary>
    public class LayoutConfigurationItem : ModelBase
    {
        /// <summary>
        /// Gets or sets an int value for the items rowSpan. Default value is 1
        /// </summary>
        public int? RowSpan
        {
            // Every placement value is nullable, so an item can set only the ones it needs and
            // leave the rest to the defaults the summaries describe.
            get { return GetInt("rowSpan"); }
            set { SetInt("rowSpan", value); }
        }

        /// <summary>
        /// Gets or sets an int value for the items colSpan. Default value is 1
        /// </summary>
        public int? ColSpan
        {
            get { return GetInt("colSpan"); }
            set { SetInt("colSpan", value); }
        }

        /// <summary>
        /// Gets or sets an int value for the items colIndex.
        /// </summary>
        public int? ColIndex
        {
            get { return GetInt("colIndex"); }
            set { SetInt("colIndex", value); }
        }

        /// <summary>
        /// Gets or sets an int value for the items rowIndex.
        /// </summary>
        public int? RowIndex
        {
            get { return GetInt("rowIndex"); }
            set { SetInt("rowIndex", value); }
        }

        /// <summary>
        /// Gets or sets a string value for the items width. Value should be in valid CSS WIDTH format.
        /// Default value is the width of the columns.
        /// </summary>
        public string Width
        {
            // Width and Height are strings, unlike the int spans and indexes, because they carry
            // CSS values with units. They are stored as given, without a format check.
            get { return GetString("width"); }
            set { SetString("width", value); }
        }

        /// <summary>
        /// Gets or sets a sting value for the items height. Value should be in valid CSS HEIGHT format.
        /// Default value is the height of the rows.
        /// </summary>
        public string Height
        {
            get { return GetString("height"); }
            set { SetString("height", value); }
        }
    }
}
