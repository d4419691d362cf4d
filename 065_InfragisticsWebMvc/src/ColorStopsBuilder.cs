using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Builds color stop collection.
    /// </summary>
    public class ColorStopsBuilder
    {
        /// <summary>
        /// Gets the collection of color stops.
        /// </summary>
        public List<ColorStopModel> ColorStops
        {
            get
            {
                // Returns the live list rather than a copy, so edits made through this property
                // change the stops that are later assigned to the brush.
                return _colorStops;
            }
        }

        /// <summary>
        /// The list order is the order in which ColorStop() was called.
        /// </summary>
        private List<ColorStopModel> _colorStops = new List<ColorStopModel>();

        /// <summary>
        /// Creates a color stop object.
        /// </summary>
        /// <returns>The color stop object.</returns>
        public ColorStop ColorStop()
        {
            // Each call adds a new stop, so calling it twice produces two stops even if they are
            // configured identically.
            ColorStop stop = new ColorStop();
            // The model is added before the caller sets its colour or offset. A stop that is never
            // configured still stays in the list with its values unset.
            _colorStops.Add(stop.Model);
            // Any Color or Offset calls made on this return value change the model that is already
            // in the list.
            return stop;
        }
    }
}
