using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Resizing options of one grid column.
    /// </summary>
    public class ColumnResizingSetting : ColumnSetting
    {
        public bool? AllowResizing
        {
            get { return GetBool("allowResizing"); }
            set { SetBool("allowResizing", value); }
        }

        /// <summary>
        /// Minimum and maximum widths are strings stored as given. Nothing here checks that the
        /// minimum is below the maximum.
        /// </summary>
        public string MinimumWidth
        {
            get { return GetString("minimumWidth"); }
            set { SetString("minimumWidth", value); }
        }

        public string MaximumWidth
        {
            get { return GetString("maximumWidth"); }
            set { SetString("maximumWidth", value); }
        }
    }

    /// <summary>
    /// Builds the list of per-column resizing settings: each ColumnSetting() call adds one.
    /// </summary>
    public class ColumnResizingSettingBuilder
    {
        /// <summary>
        /// The list and the wrappers share each setting object, so changes made through a wrapper
        /// after ColumnSetting() show in Settings.
        /// </summary>
        private List<ColumnResizingSetting> settings = new List<ColumnResizingSetting>();

        public List<ColumnResizingSetting> Settings
        {
            get { return settings; }
        }

        public ColumnResizingSettingWrapper ColumnSetting()
        {
            ColumnResizingSettingWrapper wrapper = new ColumnResizingSettingWrapper();
            // The setting is added before any option is set, so a bare ColumnSetting() call still
            // adds an entry. Repeat calls for the same column add more entries.
            settings.Add(wrapper.Setting);
            return wrapper;
        }
    }

    /// <summary>
    /// Sets the resizing options of one column.
    /// </summary>
    public class ColumnResizingSettingWrapper
    {
        private ColumnResizingSetting setting = new ColumnResizingSetting();

        public ColumnResizingSetting Setting
        {
            get { return setting; }
        }

        public ColumnResizingSettingWrapper ColumnKey(string key)
        {
            setting.ColumnKey = key;
            return this;
        }

        public ColumnResizingSettingWrapper ColumnIndex(int index)
        {
            setting.ColumnIndex = index;
            return this;
        }

        public ColumnResizingSettingWrapper AllowResizing(bool? value)
        {
            setting.AllowResizing = value;
            return this;
        }

        public ColumnResizingSettingWrapper MinimumWidth(string value)
        {
            setting.MinimumWidth = value;
            return this;
        }

        public ColumnResizingSettingWrapper MaximumWidth(string value)
        {
            setting.MaximumWidth = value;
            return this;
        }
    }
}
