/*
 * Adds the unknown-value plotting mode. It is written as a camelized enum string under
 * "unknownValuePlotting" and read back as the enum.
 */
namespace Infragistics.Web.Mvc
{

    public class LineSeriesModel : HorizontalAnchoredCategorySeriesModel
    {
		public UnknownValuePlotting? UnknownValuePlotting
		{
			get{return this.GetStringEnum<global::Infragistics.Web.Mvc.UnknownValuePlotting>("unknownValuePlotting");}
			set{ this.SetCamelizedStringEnum<global::Infragistics.Web.Mvc.UnknownValuePlotting>("unknownValuePlotting", value);}
		}
    }
}
