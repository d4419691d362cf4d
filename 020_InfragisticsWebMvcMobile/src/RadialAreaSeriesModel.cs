/*
 * Holds the unknown-value plotting mode, read with GetStringEnum and written with
 * SetCamelizedStringEnum under "unknownValuePlotting".
 */
namespace Infragistics.Web.Mvc.Mobile {
	public class RadialAreaSeriesModel : AnchoredRadialSeriesModel {
		public UnknownValuePlotting? UnknownValuePlotting {
			get { return this.GetStringEnum<UnknownValuePlotting>( "unknownValuePlotting" ); }
			set { this.SetCamelizedStringEnum<UnknownValuePlotting>( "unknownValuePlotting", value ); }
		}
	}
}
