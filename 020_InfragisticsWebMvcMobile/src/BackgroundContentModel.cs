/*
 * Base model for map backgrounds; its constructor stores a "type" entry derived from the runtime
 * subclass name.
 */
using System;

namespace Infragistics.Web.Mvc.Mobile
{
    public abstract class BackgroundContentModel : MobileModelBase 
	{
        public BackgroundContentModel()
        {
            Type = GetBgTypeString(GetType().Name);
        }

        private string GetBgTypeString(string typeName)
        {
            // Replace is case-sensitive, so "MapsModel" is removed only where it keeps that exact
            // casing after Camelize.
            return Camelize(typeName).Replace("MapsModel", "");
        }

        protected string Type
        {
            get { return GetString("type"); }
            set { SetString("type", value); }
        }
    }
}
