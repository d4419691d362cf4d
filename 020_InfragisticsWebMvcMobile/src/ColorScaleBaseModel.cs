/*
 * Base model for color scales; its constructor stores a "type" entry derived from the runtime
 * subclass name.
 */
using System;

namespace Infragistics.Web.Mvc.Mobile
{
    [Serializable]
    public class ColorScaleBaseModel : MobileModelBase 
	{
        public ColorScaleBaseModel()
        {
            Type = GetBgTypeString(GetType().Name);
        }

        private string GetBgTypeString(string typeName)
        {
            // Only "Model" is removed here, while the background base removes "MapsModel".
            return Camelize(typeName).Replace("Model", "");
        }

        protected string Type
        {
            get { return GetString("type"); }
            set { SetString("type", value); }
        }
    }
}
