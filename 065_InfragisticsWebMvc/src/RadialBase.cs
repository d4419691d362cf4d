using System;
using System.Linq.Expressions;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Provides common base functionality for the Series sub-classes.
    /// The Series class is the common abstract base class for all Series-derived classes in the system.
    ///
    /// </summary>
    /// <typeparam name="T">
    /// The type of the item source.
    /// </typeparam>
    public abstract class RadialBase<T, M, A> : MarkerSeries<T, M, A>
        where T : class
        where M : RadialBaseModel, new()
        where A : RadialBase<T, M, A>
    {
        /// <summary>
        /// Gets or sets the name of the angle axis for this series. <p>Type: <see cref="System.String"/></p>
        /// </summary>
		/// <param name="angleAxis">
		/// The string representation of the desired value for this option.
		/// </param>
        public A AngleAxis(string angleAxis)
        {
            // The name only refers to an axis declared on the widget; no lookup happens here. The
            // cast below throws InvalidCastException if a subclass's A is not its own type.
            Model.AngleAxis = angleAxis;
            return (A)this;
        }

        /// <summary>
        /// Gets or sets the name of the value axis for this series. <p>Type: <see cref="System.String"/></p>
        /// </summary>
		/// <param name="valueAxis">
		/// The string representation of the desired value for this option.
		/// </param>
        public A ValueAxis(string valueAxis)
        {
            // Radial series pair the angle axis with a value axis, whereas polar series use a
            // radius axis. Each series family writes its own key.
            Model.ValueAxis = valueAxis;
            return (A)this;
        }

        /// <summary>
        /// Used to determine whether series content should be clipped to only occur inside of the area defined by the boundaries of its axes. <p>Type: <see cref="System.Boolean"/></p>
        /// </summary>
		/// <param name="clipSeriesToBounds">
		/// The value to set the property to.
		/// </param>
        public A ClipSeriesToBounds(bool clipSeriesToBounds)
        {
            Model.ClipSeriesToBounds = clipSeriesToBounds;
            return (A)this;
        }

    }
}
