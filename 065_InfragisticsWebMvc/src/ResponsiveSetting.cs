using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// A responsive option object (responsiveModes, singleColumnTemplate, a column's
    /// configuration): named entries, each written as given.
    /// </summary>
    public class ResponsiveSetting : ModelBase
    {
    }

    public class ResponsiveSettingWrapper
    {
        private ResponsiveSetting setting = new ResponsiveSetting();

        public ResponsiveSetting ResponsiveSetting
        {
            get { return setting; }
        }
    }

    /// <summary>
    /// The allowedColumnWidthPerType option of the responsive feature.
    /// </summary>
    public class ColumnWidths : ModelBase
    {
    }

    public class ColumnWidthsWrapper
    {
        private ColumnWidths widths = new ColumnWidths();

        public ColumnWidths ColumnWidths
        {
            get { return widths; }
        }
    }

    /// <summary>
    /// Builds the responsive feature's per-column settings: each ColumnSetting() call adds one.
    /// </summary>
    public class ResponsiveColumnSettingBuilder<T> where T : ResponsiveColumnSetting
    {
        private List<ResponsiveColumnSetting> settings = new List<ResponsiveColumnSetting>();

        public List<ResponsiveColumnSetting> Settings
        {
            get { return settings; }
        }

        public ResponsiveColumnSettingWrapper ColumnSetting()
        {
            ResponsiveColumnSettingWrapper wrapper = new ResponsiveColumnSettingWrapper();
            settings.Add(wrapper.Setting);
            return wrapper;
        }
    }

    public class ResponsiveColumnSettingWrapper
    {
        private ResponsiveColumnSetting setting = new ResponsiveColumnSetting();

        public ResponsiveColumnSetting Setting
        {
            get { return setting; }
        }

        public ResponsiveColumnSettingWrapper ColumnKey(string key)
        {
            setting.ColumnKey = key;
            return this;
        }

        public ResponsiveColumnSettingWrapper Classes(string classes)
        {
            setting.Classes = classes;
            return this;
        }
    }
}
