using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The options of one ring of a doughnut chart (a ring or a hierarchical ring series), written
    /// from the RingSeriesBase builder that fills it. Each ring has its own data: DataBind writes
    /// it into the ring's dataSource option (with LocalSchemaTransform only the members the ring
    /// binds).
    /// </summary>
    public abstract class RingSeriesBaseModel : ModelBase
    {
        public string Name
        {
            get { return GetString("name"); }
            set { SetString("name", value); }
        }

        /// <summary>
        /// The data of the ring; it reaches the dataSource option through DataBind.
        /// </summary>
        public object DataSource { get; set; }

        /// <summary>
        /// With true, DataBind sends only the members the ring binds; not a client option.
        /// </summary>
        public bool? LocalSchemaTransform { get; set; }

        public string DataSourceUrl
        {
            get { return GetString("dataSourceUrl"); }
            set { SetString("dataSourceUrl", value); }
        }

        public string DataSourceType
        {
            get { return GetString("dataSourceType"); }
            set { SetString("dataSourceType", value); }
        }

        public string ResponseDataKey
        {
            get { return GetString("responseDataKey"); }
            set { SetString("responseDataKey", value); }
        }

        public string ResponseDataType
        {
            get { return GetString("responseDataType"); }
            set { SetString("responseDataType", value); }
        }

        public string ValueMemberPath
        {
            get { return GetString("valueMemberPath"); }
            set { SetString("valueMemberPath", value); }
        }

        public string LabelMemberPath
        {
            get { return GetString("labelMemberPath"); }
            set { SetString("labelMemberPath", value); }
        }

        public string LegendLabelMemberPath
        {
            get { return GetString("legendLabelMemberPath"); }
            set { SetString("legendLabelMemberPath", value); }
        }

        public LabelsPosition? LabelsPosition
        {
            get { return GetStringEnum<LabelsPosition>("labelsPosition"); }
            set { SetCamelizedStringEnum<LabelsPosition>("labelsPosition", value); }
        }

        public Visibility? LeaderLineVisibility
        {
            get { return GetStringEnum<Visibility>("leaderLineVisibility"); }
            set { SetCamelizedStringEnum<Visibility>("leaderLineVisibility", value); }
        }

        public LeaderLineType? LeaderLineType
        {
            get { return GetStringEnum<LeaderLineType>("leaderLineType"); }
            set { SetCamelizedStringEnum<LeaderLineType>("leaderLineType", value); }
        }

        public double? LeaderLineMargin
        {
            get { return GetDouble("leaderLineMargin"); }
            set { SetDouble("leaderLineMargin", value); }
        }

        public double? OthersCategoryThreshold
        {
            get { return GetDouble("othersCategoryThreshold"); }
            set { SetDouble("othersCategoryThreshold", value); }
        }

        public OthersCategoryType? OthersCategoryType
        {
            get { return GetStringEnum<OthersCategoryType>("othersCategoryType"); }
            set { SetCamelizedStringEnum<OthersCategoryType>("othersCategoryType", value); }
        }

        public string OthersCategoryText
        {
            get { return GetString("othersCategoryText"); }
            set { SetString("othersCategoryText", value); }
        }

        public double? LabelExtent
        {
            get { return GetDouble("labelExtent"); }
            set { SetDouble("labelExtent", value); }
        }

        public double? StartAngle
        {
            get { return GetDouble("startAngle"); }
            set { SetDouble("startAngle", value); }
        }

        public double? RadiusFactor
        {
            get { return GetDouble("radiusFactor"); }
            set { SetDouble("radiusFactor", value); }
        }

        public bool? ShowTooltip
        {
            get { return GetBool("showTooltip"); }
            set { SetBool("showTooltip", value); }
        }

        public string TooltipTemplate
        {
            get { return GetString("tooltipTemplate"); }
            set { SetString("tooltipTemplate", value); }
        }

        public string[] Brushes
        {
            get { return GetIEnumerable<string[]>("brushes"); }
            set { SetIEnumerable<string[]>("brushes", value); }
        }

        public string[] Outlines
        {
            get { return GetIEnumerable<string[]>("outlines"); }
            set { SetIEnumerable<string[]>("outlines", value); }
        }

        public ShapeStyleModel SelectedStyle
        {
            get { return GetModel<ShapeStyleModel>("selectedStyle"); }
            set { SetModel<ShapeStyleModel>("selectedStyle", value); }
        }

        public LegendModel Legend
        {
            get { return GetModel<LegendModel>("legend"); }
            set { SetModel<LegendModel>("legend", value); }
        }

        public string FormatLabel
        {
            get { return GetJSLiteral("formatLabel"); }
            set { SetJSLiteral("formatLabel", value); }
        }

        public bool? IsSurfaceInteractionDisabled
        {
            get { return GetBool("isSurfaceInteractionDisabled"); }
            set { SetBool("isSurfaceInteractionDisabled", value); }
        }

        /// <summary>
        /// Writes the ring's data into its dataSource option: the source as given, or with
        /// LocalSchemaTransform (which needs an IQueryable source) only its bound members.
        /// </summary>
        public void DataBind()
        {
            // With no source, the dataSource option is left as it was, including any value written
            // earlier.
            if (DataSource == null)
            {
                return;
            }
            object data = DataSource;
            // LocalSchemaTransform is a bool?, so null and false both send the whole source.
            if (LocalSchemaTransform == true)
            {
                List<string> memberPaths = new List<string>();
                // The paths are kept in the order value, label, legend label. Empty ones are
                // skipped, and a path named twice is listed twice.
                foreach (string path in new[] { ValueMemberPath, LabelMemberPath, LegendLabelMemberPath })
                {
                    if (!string.IsNullOrEmpty(path))
                    {
                        memberPaths.Add(path);
                    }
                }
                // The source must be an IQueryable here; any other type makes the cast throw an
                // InvalidCastException.
                data = TransformData(memberPaths, (IQueryable)DataSource).Data;
            }
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // This raises the default length limit of about two million characters so that large
            // sources serialize. Nesting deeper than 100 levels, or a circular reference, still
            // makes Serialize throw.
            serializer.MaxJsonLength = Int32.MaxValue;
            serializer.RecursionLimit = 100;
            // The JSON text is stored as a script literal, the form used by the other literal
            // options such as formatLabel.
            SetJSLiteral("dataSource", serializer.Serialize(data));
        }
    }
}
