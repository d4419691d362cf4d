/*
 * Overlay builder adding Period, which copies the int into the model and returns this.
 */
namespace Infragistics.Web.Mvc.Mobile {
    public class PriceChannelOverlay<T> : FinancialOverlay<T, PriceChannelOverlayModel, PriceChannelOverlay<T>> where T : class {
        
        public PriceChannelOverlay<T> Period( int period ) {
            this.Model.Period = period;
            return this;
        }
    }
}
