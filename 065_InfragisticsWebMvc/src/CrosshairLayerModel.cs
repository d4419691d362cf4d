/*
 * Crosshair options kept in the inherited key store: two nullable flags and a Visibility value for
 * each of the vertical and horizontal lines.
 */
namespace Infragistics.Web.Mvc
{

    public class CrosshairLayerModel : AnnotationLayerModel
    {
		public bool? UseInterpolation
		{
			get
			{
				return GetBool("useInterpolation");
			}
			set
			{
				SetBool("useInterpolation", value);
			}
		}
		/// <summary>
		/// The two line visibilities use separate keys, so each line is set on its own. Each setter
		/// writes a camelized string, and each getter reads that key back as a Visibility.
		/// </summary>
		public Visibility? VerticalLineVisibility
		{
			get{return this.GetStringEnum<global::Infragistics.Web.Mvc.Visibility>("verticalLineVisibility");}
			set{ this.SetCamelizedStringEnum<global::Infragistics.Web.Mvc.Visibility>("verticalLineVisibility", value);}
		}
		public Visibility? HorizontalLineVisibility
		{
			get{return this.GetStringEnum<global::Infragistics.Web.Mvc.Visibility>("horizontalLineVisibility");}
			set{ this.SetCamelizedStringEnum<global::Infragistics.Web.Mvc.Visibility>("horizontalLineVisibility", value);}
		}
		public bool? SkipUnknownValues
		{
			get
			{
				return GetBool("skipUnknownValues");
			}
			set
			{
				SetBool("skipUnknownValues", value);
			}
		}
    }
}
