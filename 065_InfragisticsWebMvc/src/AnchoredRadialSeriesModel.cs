/*
 * Abstract radial-series model carrying the same value member path and trend line options as the
 * category variant, each stored under its own camelCase key through the base class helpers.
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
	public abstract class AnchoredRadialSeriesModel : RadialBaseModel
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
		/// Written by SetBrush but read by GetJSLiteral under the same key.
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
		/// <summary>
		/// Assigning null hands null to SetInt; what that does to the stored key is decided there.
		/// </summary>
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


    }
}
