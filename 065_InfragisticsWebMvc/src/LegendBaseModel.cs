namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Legend options are stored as strings under camelCase keys, so each CSS value is sent
    /// verbatim as a string, not parsed or validated.
    /// </summary>
    public abstract class LegendBaseModel : ModelWidgetBase
    {

        /// <summary>
        /// Sets CSS style to be applied to the legend items list element.
        /// </summary>
        public string LegendItemsListStyle
        {
            // A null read means the option was never set.
            get { return GetString("legendItemsListStyle"); }
            set { SetString("legendItemsListStyle", value); }
        }

        /// <summary>
        /// Sets CSS style to be applied to each legend item element.
        /// </summary>
        public string LegendItemStyle
        {
            get { return GetString("legendItemStyle"); }
            set { SetString("legendItemStyle", value); }
        }

        /// <summary>
        /// Sets CSS style to be applied to each legend item badge element.
        /// </summary>
        public string LegendItemBadgeStyle
        {
            get { return GetString("legendItemBadgeStyle"); }
            set { SetString("legendItemBadgeStyle", value); }
        }

        /// <summary>
        /// Sets CSS style to be applied to each legend item text element.
        /// </summary>
        public string LegendItemTextStyle
        {
            get { return GetString("legendItemTextStyle"); }
            set { SetString("legendItemTextStyle", value); }
        }
    }
}
