using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Updating options of one grid column: whether it is read only or required, its default value
    /// for new rows and the editor that edits it (the editor options are in the base class).
    /// </summary>
    public class ColumnUpdatingSetting : ColumnEditingSettingBase
    {
        public bool? ReadOnly
        {
            get { return GetBool("readOnly"); }
            set { SetBool("readOnly", value); }
        }

        public bool? Required
        {
            get { return GetBool("required"); }
            set { SetBool("required", value); }
        }

        public bool? Validation
        {
            get { return GetBool("validation"); }
            set { SetBool("validation", value); }
        }

        public object DefaultValue
        {
            get { return GetValue<object>("defaultValue"); }
            set { SetValue<object>("defaultValue", value); }
        }

        public RatingModel RatingEditorOptions
        {
            get { return GetModel<RatingModel>("editorOptions"); }
            set { SetModel<RatingModel>("editorOptions", value); }
        }
    }

    /// <summary>
    /// Builds the list of per-column updating settings: each ColumnSetting() call adds one.
    /// </summary>
    public class ColumnUpdatingSettingBuilder<T> where T : ColumnUpdatingSetting
    {
        private List<ColumnUpdatingSetting> settings = new List<ColumnUpdatingSetting>();

        public List<ColumnUpdatingSetting> Settings
        {
            get { return settings; }
        }

        public ColumnUpdatingSettingWrapper ColumnSetting()
        {
            ColumnUpdatingSettingWrapper wrapper = new ColumnUpdatingSettingWrapper();
            settings.Add(wrapper.Setting);
            return wrapper;
        }
    }
}
