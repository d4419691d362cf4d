using System;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc {
    /// <summary>
    /// A class for representing radial menu color well configuration options.
    /// </summary>
    public class RadialMenuColorWellModel : RadialMenuColorItemBaseModel {
        /// <summary>
        /// Returns a constant for the same reason as the other item models, since the base
        /// constructor reads it. The "colorwell" value marks this model's type.
        /// </summary>
        protected override String ItemType { get { return "colorwell"; } }
    }
}
