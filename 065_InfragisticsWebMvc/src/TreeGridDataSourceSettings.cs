namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The tree grid's dataSourceSettings: the record members that hold a record's expansion
    /// state and its level, and whether the data comes already flattened in view order.
    /// </summary>
    public class TreeGridDataSourceSettings : ModelBase
    {
        public string PropertyExpanded
        {
            get { return GetString("propertyExpanded"); }
            set { SetString("propertyExpanded", value); }
        }

        public string PropertyDataLevel
        {
            get { return GetString("propertyDataLevel"); }
            set { SetString("propertyDataLevel", value); }
        }

        public bool? InitialFlatDataView
        {
            get { return GetBool("initialFlatDataView"); }
            set { SetBool("initialFlatDataView", value); }
        }
    }

    /// <summary>
    /// Builds a tree grid's TreeGridDataSourceSettings.
    /// </summary>
    public class TreeGridDataSourceSettingsBuilder<T> where T : class
    {
        private TreeGridDataSourceSettings settings = new TreeGridDataSourceSettings();

        public TreeGridDataSourceSettings Settings
        {
            get { return settings; }
        }

        public TreeGridDataSourceSettingsBuilder<T> PropertyExpanded(string property)
        {
            settings.PropertyExpanded = property;
            return this;
        }

        public TreeGridDataSourceSettingsBuilder<T> PropertyDataLevel(string property)
        {
            settings.PropertyDataLevel = property;
            return this;
        }

        public TreeGridDataSourceSettingsBuilder<T> InitialFlatDataView(bool initialFlatDataView)
        {
            settings.InitialFlatDataView = initialFlatDataView;
            return this;
        }
    }
}
