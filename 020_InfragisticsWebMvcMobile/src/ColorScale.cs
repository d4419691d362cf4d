/*
 * Holds one color scale model of type T, created with the wrapper.
 */
using System;

namespace Infragistics.Web.Mvc.Mobile
{
    [Serializable]
    public class ColorScale<T> where T : ColorScaleBaseModel, new()
    {
		private T _model = new T();
		public T Model { get { return _model; } }
    }
}
