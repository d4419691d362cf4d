using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Sorting options of one grid column.
    /// </summary>
    public class ColumnSortingSetting : ColumnSetting
    {
        public bool? AllowSorting
        {
            get { return GetBool("allowSorting"); }
            set { SetBool("allowSorting", value); }
        }

        /// <summary>
        /// Sort directions are free strings, stored without checking them against any set of
        /// values.
        /// </summary>
        public string FirstSortDirection
        {
            get { return GetString("firstSortDirection"); }
            set { SetString("firstSortDirection", value); }
        }

        public string CurrentSortDirection
        {
            get { return GetString("currentSortDirection"); }
            set { SetString("currentSortDirection", value); }
        }
    }

    /// <summary>
    /// Builds the list of per-column sorting settings: each ColumnSetting() call adds one.
    /// </summary>
    public class ColumnSortingSettingBuilder<T> where T : ColumnSortingSetting
    {
        /// <summary>
        /// The list holds the same objects the wrappers return, so later chained calls change the
        /// entries already in Settings.
        /// </summary>
        private List<ColumnSortingSetting> settings = new List<ColumnSortingSetting>();

        public List<ColumnSortingSetting> Settings
        {
            get { return settings; }
        }

        public ColumnSortingSettingWrapper ColumnSetting()
        {
            ColumnSortingSettingWrapper wrapper = new ColumnSortingSettingWrapper();
            // The setting joins the list as soon as it is made, even if no option is set on it.
            // Two calls for one column give two entries.
            settings.Add(wrapper.Setting);
            return wrapper;
        }
    }

    /// <summary>
    /// Sets the sorting options of one column.
    /// </summary>
    public class ColumnSortingSettingWrapper
    {
        private ColumnSortingSetting setting = new ColumnSortingSetting();

        public ColumnSortingSetting Setting
        {
            get { return setting; }
        }

        public ColumnSortingSettingWrapper ColumnKey(string key)
        {
            setting.ColumnKey = key;
            return this;
        }

        public ColumnSortingSettingWrapper ColumnIndex(int index)
        {
            setting.ColumnIndex = index;
            return this;
        }

        public ColumnSortingSettingWrapper AllowSorting(bool? value)
        {
            setting.AllowSorting = value;
            return this;
        }

        public ColumnSortingSettingWrapper FirstSortDirection(string value)
        {
            setting.FirstSortDirection = value;
            return this;
        }

        public ColumnSortingSettingWrapper CurrentSortDirection(string value)
        {
            setting.CurrentSortDirection = value;
            return this;
        }
    }
}
