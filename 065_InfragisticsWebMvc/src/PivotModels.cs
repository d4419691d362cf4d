using System;
using System.Collections.Generic;
using System.Text;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// What the pivot widgets (pivot grid, data selector, pivot view) share: the element id and
    /// attributes, the size, and the options of the OLAP data source they build on the client
    /// (its XMLA or flat data options and the initial filters, rows, columns and measures).
    /// </summary>
    public abstract class PivotModelBase : ModelWidgetBase
    {
        protected PivotModelBase()
        {
            DataSourceOptions = new DataSourceOptions();
        }

        public string ID { get; set; }

        public IDictionary<string, object> HtmlAttributes { get; set; }

        public DataSourceOptions DataSourceOptions
        {
            get { return GetModel<DataSourceOptions>("dataSourceOptions"); }
            set { SetModel<DataSourceOptions>("dataSourceOptions", value); }
        }

        public string Width
        {
            get { return GetString("width"); }
            set { SetString("width", value); }
        }

        public string Height
        {
            get { return GetString("height"); }
            set { SetString("height", value); }
        }

        /// <summary>
        /// The client resources: the widget and the data source kind its options set up (XMLA
        /// wins when both are set).
        /// </summary>
        internal string ResourceFor(string widget)
        {
            if (DataSourceOptions.XmlaOptions.ServerUrl != null)
            {
                return widget + ",igOlapXmlaDataSource";
            }
            if (DataSourceOptions.FlatDataOptions.DataSource != null || DataSourceOptions.FlatDataOptions.DataSourceUrl != null)
            {
                return widget + ",igOlapFlatDataSource";
            }
            return widget;
        }
    }

    /// <summary>
    /// Settings of the pivot grid.
    /// </summary>
    public class PivotGridModel : PivotModelBase
    {
        public bool? IsParentInFrontForColumns
        {
            get { return GetBool("isParentInFrontForColumns"); }
            set { SetBool("isParentInFrontForColumns", value); }
        }

        public bool? IsParentInFrontForRows
        {
            get { return GetBool("isParentInFrontForRows"); }
            set { SetBool("isParentInFrontForRows", value); }
        }

        public bool? CompactRowHeaders
        {
            get { return GetBool("compactRowHeaders"); }
            set { SetBool("compactRowHeaders", value); }
        }

        public int? DefaultRowHeaderWidth
        {
            get { return GetInt("defaultRowHeaderWidth"); }
            set { SetInt("defaultRowHeaderWidth", value); }
        }

        public bool? AllowSorting
        {
            get { return GetBool("allowSorting"); }
            set { SetBool("allowSorting", value); }
        }

        public bool? HideFiltersDropArea
        {
            get { return GetBool("hideFiltersDropArea"); }
            set { SetBool("hideFiltersDropArea", value); }
        }

        public bool? HideRowsDropArea
        {
            get { return GetBool("hideRowsDropArea"); }
            set { SetBool("hideRowsDropArea", value); }
        }

        public bool? HideColumnsDropArea
        {
            get { return GetBool("hideColumnsDropArea"); }
            set { SetBool("hideColumnsDropArea", value); }
        }

        public bool? HideMeasuresDropArea
        {
            get { return GetBool("hideMeasuresDropArea"); }
            set { SetBool("hideMeasuresDropArea", value); }
        }
    }

    /// <summary>
    /// Settings of the pivot data selector (the panel that drags hierarchies and measures into
    /// the rows, columns, filters and measures of the data source).
    /// </summary>
    public class PivotDataSelectorModel : PivotModelBase
    {
        public bool? DeferUpdate
        {
            get { return GetBool("deferUpdate"); }
            set { SetBool("deferUpdate", value); }
        }

        public bool? DisableFiltersDropArea
        {
            get { return GetBool("disableFiltersDropArea"); }
            set { SetBool("disableFiltersDropArea", value); }
        }

        public bool? DisableRowsDropArea
        {
            get { return GetBool("disableRowsDropArea"); }
            set { SetBool("disableRowsDropArea", value); }
        }

        public bool? DisableColumnsDropArea
        {
            get { return GetBool("disableColumnsDropArea"); }
            set { SetBool("disableColumnsDropArea", value); }
        }

        public bool? DisableMeasuresDropArea
        {
            get { return GetBool("disableMeasuresDropArea"); }
            set { SetBool("disableMeasuresDropArea", value); }
        }
    }

    /// <summary>
    /// Settings of the pivot view: a pivot grid and a data selector on one data source, with the
    /// options of each panel.
    /// </summary>
    public class PivotViewModel : PivotModelBase
    {
        public PivotViewModel()
        {
            PivotGridOptions = new PivotGridModel();
            PivotGridOptions.DataSourceOptions = null;
            DataSelectorOptions = new PivotDataSelectorModel();
            DataSelectorOptions.DataSourceOptions = null;
        }

        /// <summary>
        /// The options of the view's pivot grid (its data source is the view's).
        /// </summary>
        public PivotGridModel PivotGridOptions
        {
            get { return GetModel<PivotGridModel>("pivotGridOptions"); }
            set { SetModel<PivotGridModel>("pivotGridOptions", value); }
        }

        /// <summary>
        /// The options of the view's data selector (its data source is the view's).
        /// </summary>
        public PivotDataSelectorModel DataSelectorOptions
        {
            get { return GetModel<PivotDataSelectorModel>("dataSelectorOptions"); }
            set { SetModel<PivotDataSelectorModel>("dataSelectorOptions", value); }
        }
    }

    /// <summary>
    /// The fluent part the pivot widget wrappers share: id, attributes, size and the data source
    /// options.
    /// </summary>
    public abstract class PivotWrapperBase<TModel, TWrapper>
        where TModel : PivotModelBase, new()
        where TWrapper : PivotWrapperBase<TModel, TWrapper>
    {
        protected PivotWrapperBase(HtmlHelper helper)
        {
            Helper = helper;
            Model = new TModel();
        }

        protected HtmlHelper Helper { get; private set; }

        public TModel Model { get; private set; }

        public TWrapper ID(string id)
        {
            Model.ID = id;
            return (TWrapper)this;
        }

        public TWrapper HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            Model.HtmlAttributes = htmlAttributes;
            return (TWrapper)this;
        }

        public TWrapper Width(string width)
        {
            Model.Width = width;
            return (TWrapper)this;
        }

        public TWrapper Height(string height)
        {
            Model.Height = height;
            return (TWrapper)this;
        }

        /// <summary>
        /// Configures the data source options (XMLA or flat data, filters, rows, columns and
        /// measures); the callback edits the model's options in place.
        /// </summary>
        public TWrapper DataSourceOptions(Action<DataSourceOptionsWrapper> wrapperAction)
        {
            wrapperAction(new DataSourceOptionsWrapper(Model.DataSourceOptions));
            return (TWrapper)this;
        }

        public TWrapper AddClientEvent(string eventName, string handler)
        {
            Model.AddClientEvent(eventName, handler);
            return (TWrapper)this;
        }

        public abstract MvcHtmlString Render();
    }

    public class PivotGridWrapper : PivotWrapperBase<PivotGridModel, PivotGridWrapper>
    {
        public PivotGridWrapper(HtmlHelper helper) : base(helper) { }

        public PivotGridWrapper IsParentInFrontForColumns(bool value)
        {
            Model.IsParentInFrontForColumns = value;
            return this;
        }

        public PivotGridWrapper IsParentInFrontForRows(bool value)
        {
            Model.IsParentInFrontForRows = value;
            return this;
        }

        public PivotGridWrapper CompactRowHeaders(bool value)
        {
            Model.CompactRowHeaders = value;
            return this;
        }

        public PivotGridWrapper DefaultRowHeaderWidth(int value)
        {
            Model.DefaultRowHeaderWidth = value;
            return this;
        }

        public PivotGridWrapper AllowSorting(bool value)
        {
            Model.AllowSorting = value;
            return this;
        }

        public PivotGridWrapper HideFiltersDropArea(bool value)
        {
            Model.HideFiltersDropArea = value;
            return this;
        }

        public override MvcHtmlString Render()
        {
            return MvcHtmlString.Create(new PivotGridRenderer(Helper, Model).Render());
        }
    }

    public class PivotDataSelectorWrapper : PivotWrapperBase<PivotDataSelectorModel, PivotDataSelectorWrapper>
    {
        public PivotDataSelectorWrapper(HtmlHelper helper) : base(helper) { }

        public PivotDataSelectorWrapper DeferUpdate(bool value)
        {
            Model.DeferUpdate = value;
            return this;
        }

        public PivotDataSelectorWrapper DisableFiltersDropArea(bool value)
        {
            Model.DisableFiltersDropArea = value;
            return this;
        }

        public override MvcHtmlString Render()
        {
            return MvcHtmlString.Create(new PivotDataSelectorRenderer(Helper, Model).Render());
        }
    }

    public class PivotViewWrapper : PivotWrapperBase<PivotViewModel, PivotViewWrapper>
    {
        public PivotViewWrapper(HtmlHelper helper) : base(helper) { }

        /// <summary>
        /// Configures the view's pivot grid; the callback edits its options in place.
        /// </summary>
        public PivotViewWrapper PivotGridOptions(Action<PivotGridModel> options)
        {
            options(Model.PivotGridOptions);
            return this;
        }

        /// <summary>
        /// Configures the view's data selector; the callback edits its options in place.
        /// </summary>
        public PivotViewWrapper DataSelectorOptions(Action<PivotDataSelectorModel> options)
        {
            options(Model.DataSelectorOptions);
            return this;
        }

        public override MvcHtmlString Render()
        {
            return MvcHtmlString.Create(new PivotViewRenderer(Helper, Model).Render());
        }
    }

    /// <summary>
    /// Writes a pivot widget: its div and the script that creates the widget with the model's
    /// options, as the data selector's renderer does.
    /// </summary>
    public abstract class PivotRendererBase : RendererBase
    {
        private readonly HtmlHelper _helper;
        private readonly PivotModelBase _model;

        protected PivotRendererBase(HtmlHelper helper, PivotModelBase model) : base(helper, model)
        {
            if (model == null)
            {
                throw new ArgumentNullException("model");
            }
            _helper = helper;
            _model = model;
        }

        protected abstract string WidgetName { get; }

        public override string Resource
        {
            get { return _model.ResourceFor(WidgetName); }
        }

        public string Render(bool useExistingElement = false)
        {
            if (string.IsNullOrEmpty(_model.ID))
            {
                _model.ID = HelperExtensions.GenerateSequentialID(_helper, WidgetName.Substring(2));
            }
            string id = _model.ID;
            StringBuilder sb = new StringBuilder();
            if (!useExistingElement)
            {
                TagBuilder tag = new TagBuilder("div");
                tag.MergeAttribute("id", id);
                tag.MergeAttributes(_model.HtmlAttributes);
                sb.Append(tag.ToString(TagRenderMode.Normal));
            }
            sb.Append("\n");
            sb.Append("<script type=\"text/javascript\">");
            sb.Append(StartString());
            sb.Append("$('#");
            sb.Append(id.Replace(".", "\\\\.").Replace("[", "\\\\[").Replace("]", "\\\\]").Replace(":", "\\\\:"));
            sb.Append("').");
            sb.Append(WidgetName);
            sb.Append("(");
            sb.Append(_model.ToJson());
            sb.Append(");");
            sb.Append(EndString());
            sb.Append("</script>");
            return sb.ToString();
        }
    }

    internal class PivotGridRenderer : PivotRendererBase
    {
        public PivotGridRenderer(HtmlHelper helper, PivotGridModel model) : base(helper, model) { }

        protected override string WidgetName
        {
            get { return "igPivotGrid"; }
        }
    }

    internal class PivotViewRenderer : PivotRendererBase
    {
        public PivotViewRenderer(HtmlHelper helper, PivotViewModel model) : base(helper, model) { }

        protected override string WidgetName
        {
            get { return "igPivotView"; }
        }
    }
}
