/*
 * Tooltip layer model holding two nullable flags under "useInterpolation" and "skipUnknownValues",
 * the same keys the crosshair layer model uses.
 */
namespace Infragistics.Web.Mvc
{

    public class ItemToolTipLayerModel : AnnotationLayerModel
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
