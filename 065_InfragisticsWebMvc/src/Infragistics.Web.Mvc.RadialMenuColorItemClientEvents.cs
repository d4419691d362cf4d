using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The list of client-side events specific to the RadialMenuColorItem.
    /// </summary>
    public class RadialMenuColorItemClientEvents : RadialMenuColorItemBaseClientEvents
    {
        /// <summary>
        /// Indicates the event name for an event fired when the color well of the item is clicked.
        /// </summary>
        public const string ColorWellClick = "colorWellClick";
    }
}
