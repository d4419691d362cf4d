using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Security.Permissions;

namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// Defines a method that retrieves an <see cref="Axis"/>.
    /// </summary>
    public interface IHaveAxis
    {
        /// <summary>
        /// Retrieves the <see cref="Axis"/> associated with the object.
        /// </summary>
        /// <returns>An <see cref="Axis"/> object.</returns>
        Axis GetAxis();
    }
}
