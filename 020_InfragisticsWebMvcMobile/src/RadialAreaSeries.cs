/*
 * Builder for radial areas adding UnknownValuePlotting, which stores the chosen enum in the model
 * and returns this for chaining.
 */
namespace Infragistics.Web.Mvc.Mobile {
    public class RadialAreaSeries<T> : AnchoredRadialSeries<T, RadialAreaSeriesModel, RadialAreaSeries<T>> where T : class {
        
        public RadialAreaSeries<T> UnknownValuePlotting( UnknownValuePlotting unknownValuePlotting ) {
            this.Model.UnknownValuePlotting = unknownValuePlotting;
            return this;
        }
    }
}
