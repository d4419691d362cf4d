/*
 * Wrapper and model for a Bing Maps background; the model keeps the key and imagery set in its
 * store under camel-cased names.
 */
using System;

namespace Infragistics.Web.Mvc.Mobile
{
    [Serializable]
    public class BingMaps : BackgroundContent<BingMapsModel>
    {

        /// <summary>
        /// The parameter is nullable, so null is accepted and passed on to the model as is.
        /// </summary>
        public BingMaps ImagerySet (ImagerySet? type)
        {
            Model.ImagerySet = type;
            return this;
        }
    }

    public class BingMapsModel : BackgroundContentModel 
	{
        public String Key
        {
            get { return GetString("key"); }
            set { SetString("key", value); }
        }

        public ImagerySet? ImagerySet
        {
            get { return GetStringEnum<ImagerySet>("imagerySet"); }
            // The enum is written through the camelizing setter and read back through
            // GetStringEnum.
            set { SetCamelizedStringEnum<ImagerySet>("imagerySet", value); }
        }
    }
}
