/*
 * Wrapper and model for a CloudMade background; the builder sets the key, and Parameter is set
 * fluently.
 */
using System;

namespace Infragistics.Web.Mvc.Mobile
{
    [Serializable]
    public class CloudMadeMaps : BackgroundContent<CloudMadeMapsModel>
    {
		public CloudMadeMaps Parameter(double parameter)
        {
			Model.Parameter = parameter;
			return this;
		}

    }

    public class CloudMadeMapsModel : BackgroundContentModel 
	{
        public String Key
        {
            get { return GetString("key"); }
            set { SetString("key", value); }
        }

        /// <summary>
        /// Returns GetDouble's nullable result directly instead of unwrapping it with .Value,
        /// unlike the double getters of the palette and size scale.
        /// </summary>
        public Double? Parameter
        {
            get { return GetDouble("parameter"); }
            set { SetDouble("parameter", value); }
        }
    }
}
