using System;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Represents a color stop.
    /// </summary>
    [Serializable]
    public class ColorStop
    {
        /// <summary>
        /// Gets the color stop model.
        /// </summary>
        public ColorStopModel Model { get { return _model; } }
        /// <summary>
        /// Created once per ColorStop, so every fluent call edits this same model instance.
        /// ColorStopsBuilder adds this instance to its list before the caller configures it.
        /// </summary>
        private ColorStopModel _model = new ColorStopModel();

        /// <summary>
        /// Sets the color.
        /// </summary>
        /// <param name="color">The color value as hexadecimal or one of the available color names.</param>
        /// <returns>The color stop instance.</returns>
        public ColorStop Color(string color)
        {
            // Passed through unchanged; the colour string is not validated here.
            Model.Color = color;
            // Returns this same stop so Color and Offset can be chained in any order.
            return this;
        }

       
        /// <summary>
        /// Sets the offset.
        /// </summary>
        /// <param name="offset">The offset value.</param>
        /// <returns>The color stop instance.</returns>
        public ColorStop Offset(double offset)
        {
            // No range check is made here, so values outside 0 to 1 reach the client as given.
            Model.Offset = offset;
            return this;
        }
    }
}
