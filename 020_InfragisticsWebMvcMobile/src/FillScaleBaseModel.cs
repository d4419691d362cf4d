/*
 * Base model for fill scales. It holds the brush list under "brushes" and a protected "type"
 * string, which the constructor sets from the runtime class name so each subclass labels itself.
 */
using System;
using System.Collections.Generic;
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;
using Infragistics.Web.Mvc.Mobile;


namespace Infragistics.Web.Mvc
{
    [Serializable()]
    public class FillScaleBaseModel : MobileModelBase
    {
        public FillScaleBaseModel()
        {
            Type = GetBgTypeString(GetType().Name); 
        }

        /// <summary>
        /// Camelizes the name and then deletes every "BrushScaleModel" occurrence. For
        /// ValueBrushScaleModel, once camelized, removing the suffix leaves only the leading Value
        /// part; a subclass name without that suffix keeps its whole camelized name.
        /// </summary>
        private string GetBgTypeString(string typeName)
        {
            return Camelize(typeName).Replace("BrushScaleModel", "");
        }

        public List<string> Brushes
        {
            get
            {
                return GetIEnumerable<List<string>>("brushes");
            }
            set
            {
                SetIEnumerable<List<string>>("brushes", value);
            }
        }

        protected string Type
        {
            get
            {
                return GetString("type");
            }
            set
            {
                SetString("type", value);
            }
        }
    }
}
