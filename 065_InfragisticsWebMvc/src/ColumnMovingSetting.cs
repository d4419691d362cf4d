using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Column moving options of one grid column.
    /// </summary>
    public class ColumnMovingSetting : ColumnSetting
    {
        public bool? AllowMoving
        {
            get { return GetBool("allowMoving"); }
            set { SetBool("allowMoving", value); }
        }
    }

    /// <summary>
    /// Builds the list of per-column moving settings: each ColumnSetting() call adds one.
    /// </summary>
    public class ColumnMovingSettingBuilder<T> where T : ColumnMovingSetting
    {
        private List<ColumnMovingSetting> settings = new List<ColumnMovingSetting>();

        public List<ColumnMovingSetting> Settings
        {
            get { return settings; }
        }

        public ColumnMovingSettingWrapper ColumnSetting()
        {
            ColumnMovingSettingWrapper wrapper = new ColumnMovingSettingWrapper();
            settings.Add(wrapper.Setting);
            return wrapper;
        }
    }

    /// <summary>
    /// Sets the moving options of one column.
    /// </summary>
    public class ColumnMovingSettingWrapper
    {
        private ColumnMovingSetting setting = new ColumnMovingSetting();

        public ColumnMovingSetting Setting
        {
            get { return setting; }
        }

        public ColumnMovingSettingWrapper ColumnKey(string key)
        {
            setting.ColumnKey = key;
            return this;
        }

        public ColumnMovingSettingWrapper ColumnIndex(int index)
        {
            setting.ColumnIndex = index;
            return this;
        }

        public ColumnMovingSettingWrapper AllowMoving(bool? value)
        {
            setting.AllowMoving = value;
            return this;
        }
    }
}
