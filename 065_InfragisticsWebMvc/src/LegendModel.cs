/*
 * Legend settings stored as keys, with ID mapped to "element" and LegendType mapped to "type".
 * When the store serializes to nothing and renderEmpty is set, an empty object literal is emitted
 * instead.
 */
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Web.UI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    public class LegendModel : LegendBaseModel
    {
        protected bool isRendered;
        internal bool renderEmpty;

        public string Width { get { return GetString("width"); } set { SetString("width", value); } }
        public string Height { get { return GetString("height"); } set { SetString("height", value); } }
        public string ID { get { return GetString("element"); } set { SetString("element", value); } }
        public LegendType? LegendType {
			get{return this.GetStringEnum<global::Infragistics.Web.Mvc.LegendType>("type");}
			set{ this.SetCamelizedStringEnum<global::Infragistics.Web.Mvc.LegendType>("type", value);}
		}

        /// <summary>
        /// A plain auto-property, so its accessors do not write these attributes into the key store
        /// that JsonFromModelStore serializes.
        /// </summary>
        public IDictionary<string, object> HtmlAttributes { get; set; }

		protected override string JsonFromModelStore(IDictionary<string, object> store)
		{
            string json = base.JsonFromModelStore(store);

            // A null or empty base result becomes "{ }" only when renderEmpty is set; any other
            // result passes through unchanged.
            if (string.IsNullOrEmpty(json) && this.renderEmpty)
            {
                json = "{ }";
            }

			return json;
		}
    }
}
