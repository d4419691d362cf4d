/*
 * Wrapper and base model for contour value resolvers; the model constructor stores a "type" entry
 * built from the runtime subclass name.
 */
using System;

namespace Infragistics.Web.Mvc.Mobile
{
    [Serializable]
    public class ContourValueResolver<T> where T : ContourValueResolverModel, new()
    {
		private T _model = new T();
		public T Model { get { return _model; } }
    }

    [Serializable]
    public class ContourValueResolverModel : MobileModelBase
    {
        public ContourValueResolverModel()
        {
            Type = GetBgTypeString(GetType().Name);
        }

        private string GetBgTypeString(string typeName)
        {
            // Replace is case-sensitive, so the whole suffix is removed only where it keeps this
            // exact casing after Camelize.
            return Camelize(typeName).Replace("ContourValueResolverModel", "");
        }

        protected string Type
        {
            get { return GetString("type"); }
            set { SetString("type", value); }
        }
    }
}
