/*
 * Marker settings for series models: the type as a camelized enum string, brush and outline
 * through SetBrush, and the template as a JS literal.
 */
namespace Infragistics.Web.Mvc
{
    public abstract class MarkerSeriesModel : SeriesModel
    {
		public MarkerType? MarkerType
		{
			get{return this.GetStringEnum<global::Infragistics.Web.Mvc.MarkerType>("markerType");}
			set{ this.SetCamelizedStringEnum<global::Infragistics.Web.Mvc.MarkerType>("markerType", value);}
		}
		public string MarkerBrush
		{
			get
			{
				return GetJSLiteral("markerBrush");
			}
			set
			{
				SetBrush("markerBrush", value);
			}
		}
		public string MarkerOutline
		{
			get
			{
				return GetJSLiteral("markerOutline");
			}
			set
			{
				SetBrush("markerOutline", value);
			}
		}
		/// <summary>
		/// Written with SetJSLiteral instead of SetBrush, unlike the two brush properties above.
		/// </summary>
		public string MarkerTemplate
		{
			get
			{
				return GetJSLiteral("markerTemplate");
			}
			set
			{
				SetJSLiteral("markerTemplate", value);
			}
		}
    }
}
