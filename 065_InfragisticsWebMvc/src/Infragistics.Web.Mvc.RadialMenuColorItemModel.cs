using System;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc {
    /// <summary>
    /// A class for representing radial menu color item configuration options.
    /// </summary>
    public class RadialMenuColorItemModel : RadialMenuColorItemBaseModel {
        /// <summary>
        /// Returns a constant because the base constructor reads it before this class is
        /// constructed. The "coloritem" value is written to the item's "type" key.
        /// </summary>
        protected override String ItemType { get { return "coloritem"; } }
    }
}
