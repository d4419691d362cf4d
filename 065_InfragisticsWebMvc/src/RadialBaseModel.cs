using System;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Provides common base functionality for chart series.
    /// </summary>
    public abstract class RadialBaseModel : MarkerSeriesModel
    {
        /// <summary>
        /// Gets or sets the name of the angle axis for this series. <p>Type: <see cref="System.String"/></p>
        /// </summary>
        public string AngleAxis
        {
            get
            {
                // Key "angleAxis" is the same one PolarBaseModel writes, so both series kinds name
                // the angle axis the same way for the client.
                return GetString("angleAxis");
            }
            set
            {
				SetString("angleAxis", value);
            }
        }

        /// <summary>
        /// Gets or sets the name of the value axis for this series. <p>Type: <see cref="System.String"/></p>
        /// </summary>
        public string ValueAxis
        {
            get
            {
                return GetString("valueAxis");
            }
            set
            {
				// Radial series store "valueAxis" where polar series store "radiusAxis". Because
				// of this, the two models cannot be swapped for each other.
				SetString("valueAxis", value);
            }
        }

        /// <summary>
        /// Used to determine whether series content should be clipped to only occur inside of the area defined by the boundaries of its axes. <p>Type: <see cref="System.Boolean"/></p>
        /// </summary>
        public bool? ClipSeriesToBounds
        {
            get
            {
                return GetBool("clipSeriesToBounds");
            }
            set
            {
                // This key matches PolarBaseModel. Null reaches the store only through direct
                // assignment, because the builder always passes a bool.
                SetBool("clipSeriesToBounds", value);
            }
        }
    }
}
