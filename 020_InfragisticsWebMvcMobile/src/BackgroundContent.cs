/*
 * Holds one model of type T, created with the wrapper, for subclasses' fluent setters to fill.
 */
using System;

namespace Infragistics.Web.Mvc.Mobile
{
    [Serializable]
    public class BackgroundContent<T> where T : BackgroundContentModel, new()
    {
		private T _model = new T();
		public T Model { get { return _model; } }
    }
}
