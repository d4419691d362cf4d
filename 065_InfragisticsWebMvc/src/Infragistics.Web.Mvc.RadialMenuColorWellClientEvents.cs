using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// The list of client-side events specific to the RadialMenuColorWell.
    /// </summary>
    public class RadialMenuColorWellClientEvents : RadialMenuColorItemBaseClientEvents
    {
    }
}
