/*
 * Abstract builder base for series with markers. Marker type, brush, outline and template are set
 * on model M, and the builder is returned as its concrete type A.
 */
using System;
using System.Linq.Expressions;

namespace Infragistics.Web.Mvc
{
    public abstract class MarkerSeries<T, M, A> : Series<T, M, A> where T : class where M : MarkerSeriesModel, new() where A : MarkerSeries<T, M, A>
    {

		public A MarkerType(MarkerType markerType)
		{
			Model.MarkerType = markerType;
			return (A)(object)this;
		}
		public A MarkerBrush(string markerBrush)
		{
			Model.MarkerBrush= markerBrush;
			return (A)(object)this;
		}
		public A MarkerBrush(Action<Brush> action)
		{
			// Each Action<Brush> overload configures a new Brush and stores its model's JSON in
			// the same property its string overload writes. Whichever call comes last decides the
			// value.
			Brush notice = new Brush();
			action(notice);
			Model.MarkerBrush = notice.Model.ToJson();
			return (A)(object)this;
		}
		public A MarkerOutline(string markerOutline)
		{
			Model.MarkerOutline= markerOutline;
			return (A)(object)this;
		}
		public A MarkerOutline(Action<Brush> action)
		{
			Brush notice = new Brush();
			action(notice);
			Model.MarkerOutline = notice.Model.ToJson();
			return (A)(object)this;
		}
		/// <summary>
		/// The template string is passed through unchanged; the model stores it as a JS literal.
		/// </summary>
		public A MarkerTemplate(string markerTemplate)
		{
			Model.MarkerTemplate = markerTemplate;
			return (A)(object)this;
		}
    }
}
