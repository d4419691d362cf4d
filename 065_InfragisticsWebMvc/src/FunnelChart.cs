using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Settings of the funnel chart. The data source goes through DataBind and ToJson like the
    /// other charts of ChartModelBase; the value and label paths name the bound members.
    /// </summary>
    public class FunnelChartModel : ChartModelBase
    {
        /// <summary>
        /// Each property reads and writes the option stored under its camel-case key. Null means
        /// the option is unset.
        /// </summary>
        public string ValueMemberPath
        {
            get { return GetString("valueMemberPath"); }
            set { SetString("valueMemberPath", value); }
        }

        public string InnerLabelMemberPath
        {
            get { return GetString("innerLabelMemberPath"); }
            set { SetString("innerLabelMemberPath", value); }
        }

        public string OuterLabelMemberPath
        {
            get { return GetString("outerLabelMemberPath"); }
            set { SetString("outerLabelMemberPath", value); }
        }

        public List<string> Brushes
        {
            get { return GetIEnumerable<List<string>>("brushes"); }
            set { SetIEnumerable<List<string>>("brushes", value); }
        }

        public List<string> Outlines
        {
            get { return GetIEnumerable<List<string>>("outlines"); }
            set { SetIEnumerable<List<string>>("outlines", value); }
        }

        public double? BottomEdgeWidth
        {
            get { return GetDouble("bottomEdgeWidth"); }
            set { SetDouble("bottomEdgeWidth", value); }
        }

        public bool? IsInverted
        {
            get { return GetBool("isInverted"); }
            set { SetBool("isInverted", value); }
        }

        public bool? UseBezierCurve
        {
            get { return GetBool("useBezierCurve"); }
            set { SetBool("useBezierCurve", value); }
        }

        public bool? AllowSliceSelection
        {
            get { return GetBool("allowSliceSelection"); }
            set { SetBool("allowSliceSelection", value); }
        }

        /// <summary>
        /// Stored as the camelized enum name and parsed back when read.
        /// </summary>
        public FunnelSliceDisplay? FunnelSliceDisplay
        {
            get { return GetStringEnum<FunnelSliceDisplay>("funnelSliceDisplay"); }
            set { SetCamelizedStringEnum<FunnelSliceDisplay>("funnelSliceDisplay", value); }
        }

        public int? TransitionDuration
        {
            get { return GetInt("transitionDuration"); }
            set { SetInt("transitionDuration", value); }
        }

        /// <summary>
        /// The bound members: the value path and the two label paths that are set.
        /// </summary>
        protected override List<string> GetDataMemberPaths()
        {
            // Null or empty paths are skipped. A member named by two paths is added twice.
            List<string> memberPaths = base.GetDataMemberPaths();
            foreach (string path in new[] { ValueMemberPath, InnerLabelMemberPath, OuterLabelMemberPath })
            {
                if (!string.IsNullOrEmpty(path))
                {
                    memberPaths.Add(path);
                }
            }
            return memberPaths;
        }
    }

    /// <summary>
    /// Fluent builder of the funnel chart (Html.Infragistics().FunnelChart&lt;T&gt;()).
    /// </summary>
    public class FunnelChart<T> where T : class
    {
        private HtmlHelper _helper;
        private FunnelChartModel _model = new FunnelChartModel();

        /// <summary>
        /// The helper is used only for the renderer, which generates an ID when none was set.
        /// </summary>
        public FunnelChart(HtmlHelper helper)
        {
            _helper = helper;
        }

        public FunnelChartModel Model { get { return _model; } }

        public FunnelChart<T> ID(string id)
        {
            Model.ID = id;
            return this;
        }

        public FunnelChart<T> HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            Model.HtmlAttributes = htmlAttributes;
            return this;
        }

        public FunnelChart<T> Width(string width)
        {
            Model.Width = width;
            return this;
        }

        public FunnelChart<T> Height(string height)
        {
            Model.Height = height;
            return this;
        }

        public FunnelChart<T> DataSource(object dataSource)
        {
            Model.DataSource = dataSource;
            return this;
        }

        public FunnelChart<T> DataSourceUrl(string dataSourceUrl)
        {
            Model.DataSourceUrl = dataSourceUrl;
            return this;
        }

        public FunnelChart<T> LocalSchemaTransform(bool localSchemaTransform)
        {
            Model.LocalSchemaTransform = localSchemaTransform;
            return this;
        }

        public FunnelChart<T> DataBind()
        {
            Model.DataBind();
            return this;
        }

        public FunnelChart<T> ValueMemberPath(string valueMemberPath)
        {
            Model.ValueMemberPath = valueMemberPath;
            return this;
        }

        /// <summary>
        /// Only the final member name is kept, so x =&gt; x.Region.Sales gives "Sales". TProperty
        /// is inferred from the member, so no conversion node wraps the body.
        /// </summary>
        public FunnelChart<T> ValueMemberPath<TProperty>(Expression<Func<T, TProperty>> expression)
        {
            Model.ValueMemberPath = MemberName(expression);
            return this;
        }

        public FunnelChart<T> InnerLabelMemberPath(string innerLabelMemberPath)
        {
            Model.InnerLabelMemberPath = innerLabelMemberPath;
            return this;
        }

        public FunnelChart<T> InnerLabelMemberPath<TProperty>(Expression<Func<T, TProperty>> expression)
        {
            Model.InnerLabelMemberPath = MemberName(expression);
            return this;
        }

        public FunnelChart<T> OuterLabelMemberPath(string outerLabelMemberPath)
        {
            Model.OuterLabelMemberPath = outerLabelMemberPath;
            return this;
        }

        public FunnelChart<T> Brushes(List<string> brushes)
        {
            Model.Brushes = brushes;
            return this;
        }

        public FunnelChart<T> Outlines(List<string> outlines)
        {
            Model.Outlines = outlines;
            return this;
        }

        /// <summary>
        /// The builder takes plain values. Only the model's nullable property can hold "unset".
        /// </summary>
        public FunnelChart<T> BottomEdgeWidth(double bottomEdgeWidth)
        {
            Model.BottomEdgeWidth = bottomEdgeWidth;
            return this;
        }

        public FunnelChart<T> IsInverted(bool isInverted)
        {
            Model.IsInverted = isInverted;
            return this;
        }

        public FunnelChart<T> UseBezierCurve(bool useBezierCurve)
        {
            Model.UseBezierCurve = useBezierCurve;
            return this;
        }

        public FunnelChart<T> AllowSliceSelection(bool allowSliceSelection)
        {
            Model.AllowSliceSelection = allowSliceSelection;
            return this;
        }

        public FunnelChart<T> FunnelSliceDisplay(FunnelSliceDisplay funnelSliceDisplay)
        {
            Model.FunnelSliceDisplay = funnelSliceDisplay;
            return this;
        }

        public FunnelChart<T> TransitionDuration(int transitionDuration)
        {
            Model.TransitionDuration = transitionDuration;
            return this;
        }

        public FunnelChart<T> AddClientEvent(string eventName, string handler)
        {
            Model.AddClientEvent(eventName, handler);
            return this;
        }

        /// <summary>
        /// Always emits a new div. A model ID, if set, becomes the div's id.
        /// </summary>
        public MvcHtmlString Render()
        {
            return MvcHtmlString.Create(new FunnelChartRenderer(_helper, Model).Render(false));
        }

        /// <summary>
        /// The member a lambda such as x => x.Sales reads.
        /// </summary>
        private static string MemberName<TProperty>(Expression<Func<T, TProperty>> expression)
        {
            // A method call or a cast in the body is not a MemberExpression and throws.
            MemberExpression member = expression.Body as MemberExpression;
            if (member == null)
            {
                throw new ArgumentException("The expression must be a member access, such as x => x.Value.", "expression");
            }
            return member.Member.Name;
        }
    }

    /// <summary>
    /// Renders the funnel chart: its div and the script that creates igFunnelChart on it.
    /// </summary>
    public class FunnelChartRenderer : RendererBase
    {
        private HtmlHelper _helper;
        private FunnelChartModel _model;

        public FunnelChartRenderer() { }

        public FunnelChartRenderer(HtmlHelper helper, FunnelChartModel model) : base(helper, model)
        {
            _helper = helper;
            _model = model;
        }

        public override string Resource
        {
            get { return "igFunnelChart"; }
        }

        public string Render(bool useExistingElement = false)
        {
            // Written back so the div's id and the script's selector agree.
            if (string.IsNullOrEmpty(_model.ID))
            {
                _model.ID = _helper.GenerateSequentialID("FunnelChart");
            }
            StringBuilder sb = new StringBuilder();
            if (!useExistingElement)
            {
                TagBuilder div = new TagBuilder("div");
                div.MergeAttribute("id", _model.ID);
                // MergeAttributes keeps existing attributes, so an "id" in HtmlAttributes does not
                // replace the one set above.
                div.MergeAttributes(_model.HtmlAttributes);
                // Normal writes an open tag and a close tag. An empty div is not written
                // self-closed.
                sb.Append(div.ToString(TagRenderMode.Normal));
            }
            sb.Append("\r\n");
            sb.Append("<script type=\"text/javascript\">");
            sb.Append(StartString());
            // With useExistingElement, an element with this ID must already be on the page.
            sb.Append("$('#");
            sb.Append(_model.ID);
            sb.Append("').igFunnelChart(");
            sb.Append(_model.ToJson());
            sb.Append(");");
            sb.Append(EndString());
            sb.Append("</script>");
            return sb.ToString();
        }
    }
}
