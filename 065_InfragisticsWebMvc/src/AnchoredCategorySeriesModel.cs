/*
 * Abstract option model for category series that plot one value member, adding trend line, marker
 * collision and consolidated hit-test options. Each property pairs a getter and setter on one
 * shared key string, so changing a key in only one accessor would split reads from writes.
 */
using System;
using Newtonsoft.Json;

using System.Linq.Expressions;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Web;
using System.Web.UI;
using Newtonsoft.Json.Linq;
using Infragistics.Web.Mvc;


namespace Infragistics.Web.Mvc
{
	public abstract class AnchoredCategorySeriesModel : CategorySeriesModel
	{

		public string ValueMemberPath {
			get
			{
				return this.GetString("valueMemberPath");
			}
			set {
				this.SetString("valueMemberPath", value);
			}
		}


		/// <summary>
		/// Enum values are stored through SetCamelizedStringEnum and read back with GetStringEnum
		/// for the same key.
		/// </summary>
		public Nullable<TrendLineType> TrendLineType {
			get
			{
				return this.GetStringEnum<TrendLineType>("trendLineType");
			}
			set {
				this.SetCamelizedStringEnum<TrendLineType>("trendLineType", value);
			}
		}
		/// <summary>
		/// The getter reads with GetJSLiteral while the setter goes through SetBrush, so the two
		/// sides use different base helpers for one key.
		/// </summary>
		public string TrendLineBrush {
			get
			{
				return this.GetJSLiteral("trendLineBrush");
			}
			set {
				this.SetBrush("trendLineBrush", value);
			}
		}
		public Nullable<double> TrendLineThickness {
			get
			{
				return this.GetDouble("trendLineThickness");
			}
			set {
				this.SetDouble("trendLineThickness", value);
			}
		}
		public Nullable<int> TrendLinePeriod {
			get
			{
				return this.GetInt("trendLinePeriod");
			}
			set {
				this.SetInt("trendLinePeriod", value);
			}
		}
		public Nullable<int> TrendLineZIndex {
			get
			{
				return this.GetInt("trendLineZIndex");
			}
			set {
				this.SetInt("trendLineZIndex", value);
			}
		}


		public Nullable<CategorySeriesMarkerCollisionAvoidance> MarkerCollisionAvoidance {
			get
			{
				return this.GetStringEnum<CategorySeriesMarkerCollisionAvoidance>("markerCollisionAvoidance");
			}
			set {
				this.SetCamelizedStringEnum<CategorySeriesMarkerCollisionAvoidance>("markerCollisionAvoidance", value);
			}
		}


		public Nullable<ConsolidatedItemHitTestBehavior> ConsolidatedItemHitTestBehavior {
			get
			{
				return this.GetStringEnum<ConsolidatedItemHitTestBehavior>("consolidatedItemHitTestBehavior");
			}
			set {
				this.SetCamelizedStringEnum<ConsolidatedItemHitTestBehavior>("consolidatedItemHitTestBehavior", value);
			}
		}


    }
}
