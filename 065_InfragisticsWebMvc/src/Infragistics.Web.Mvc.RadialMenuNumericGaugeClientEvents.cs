namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Enumerates the client events unique to the RadialMenuNumericGauge.
    /// </summary>
    public class RadialMenuNumericGaugeClientEvents
    {
        /// <summary>
        /// Indicates the event name for an event fired by the gauge when its value changes.
        /// </summary>
        public const string ValueChanged = "valueChanged";

        /// <summary>
        /// Indicates the event name for an event fired by the gauge when its pending value changes.
        /// </summary>
        public const string PendingValueChanged = "pendingValueChanged";
    }
}
