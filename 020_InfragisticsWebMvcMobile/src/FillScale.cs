/*
 * Fluent holder for one fill-scale model. The model is created along with the scale, and Model
 * returns that same instance every time.
 */
using System;
using System.Collections.Generic;
using Infragistics.JavaScript;
using Infragistics.Web.Mvc;
using Newtonsoft.Json.Linq;
using System.Web.UI;

namespace Infragistics.Web.Mvc
{
    [Serializable()]
    public class FillScale<T> 
        where T : FillScaleBaseModel, new()
    {
        private T _model = new T();
        public T Model
        {
            get
            {
                return _model;
            }
        }

        /// <summary>
        /// Returns FillScale&lt;T&gt; rather than the subclass, so subclass setters such as
        /// MinimumValue can only be chained before this call unless the result is cast back.
        /// </summary>
        public FillScale<T> Brushes(List<string> brushes)
        {
            Model.Brushes = brushes;
            return this;
        }
    }
}
