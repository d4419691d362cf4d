using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Filtering options of one grid column; its default expressions filter the data when a remote grid loads with no filter in the request.
    /// </summary>
    public class ColumnFilteringSetting : ColumnSetting
    {
        public bool? AllowFiltering
        {
            get { return GetBool("allowFiltering"); }
            set { SetBool("allowFiltering", value); }
        }

        public string Condition
        {
            get { return GetString("condition"); }
            set { SetString("condition", value); }
        }

        public List<DefaultFilterExpression> DefaultExpressions
        {
            get { return GetIEnumerable<List<DefaultFilterExpression>>("defaultExpressions"); }
            set { SetIEnumerable<List<DefaultFilterExpression>>("defaultExpressions", value); }
        }
    }

    /// <summary>
    /// Builds the list of per-column filtering settings: each ColumnSetting() call adds one.
    /// </summary>
    public class ColumnFilteringSettingBuilder<T> where T : ColumnFilteringSetting
    {
        /// <summary>
        /// The list holds the same objects the wrappers edit. A wrapper call made after
        /// ColumnSetting() therefore still shows in Settings.
        /// </summary>
        private List<ColumnFilteringSetting> settings = new List<ColumnFilteringSetting>();

        public List<ColumnFilteringSetting> Settings
        {
            get { return settings; }
        }

        public ColumnFilteringSettingWrapper ColumnSetting()
        {
            ColumnFilteringSettingWrapper wrapper = new ColumnFilteringSettingWrapper();
            // The setting joins the list before any wrapper call, so it stays there even if
            // nothing is set on it. Two calls for the same column add two entries.
            settings.Add(wrapper.Setting);
            return wrapper;
        }
    }

    /// <summary>
    /// Sets the filtering options of one column.
    /// </summary>
    public class ColumnFilteringSettingWrapper
    {
        private ColumnFilteringSetting setting = new ColumnFilteringSetting();

        public ColumnFilteringSetting Setting
        {
            get { return setting; }
        }

        public ColumnFilteringSettingWrapper ColumnKey(string key)
        {
            setting.ColumnKey = key;
            return this;
        }

        public ColumnFilteringSettingWrapper ColumnIndex(int index)
        {
            setting.ColumnIndex = index;
            return this;
        }

        public ColumnFilteringSettingWrapper AllowFiltering(bool? value)
        {
            setting.AllowFiltering = value;
            return this;
        }

        public ColumnFilteringSettingWrapper Condition(string value)
        {
            setting.Condition = value;
            return this;
        }
        public ColumnFilteringSettingWrapper DefaultExpressions(System.Action<DefaultFilterExpressionBuilder<DefaultFilterExpression>> builder)
        {
            DefaultFilterExpressionBuilder<DefaultFilterExpression> expressions = new DefaultFilterExpressionBuilder<DefaultFilterExpression>();
            // The action fills a fresh builder, so expressions from an earlier DefaultExpressions
            // call are not kept.
            builder(expressions);
            // The expressions are copied into a new list, and the setting's earlier list is
            // replaced. Later changes to the builder do not reach the setting.
            setting.DefaultExpressions = new List<DefaultFilterExpression>(expressions);
            return this;
        }
    }
}
