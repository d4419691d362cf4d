namespace Infragistics.Web.Mvc {
    /// <summary>
    /// The list of client-side events specific to the RadialMenuColorItemBase and its subclasses. Note that RadialMenuColorItemBase is not a concrete class, so this class should not be constructed directly. Reference its subclasses for documentation and sample code.
    /// </summary>
    public class RadialMenuColorItemBaseClientEvents : RadialMenuItemClientEvents {
        /// <summary>
        /// Indicates the event name for an event fired when the color of the item changes.
        /// </summary>
        public const string ColorChanged = "colorChanged"; 
    }
}
