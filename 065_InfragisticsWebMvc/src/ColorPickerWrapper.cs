using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Fluent builder for the color picker: each setter stores into one model and returns this, so
	/// calls can be chained before Render.
	/// </summary>
	public class ColorPickerWrapper
	{
		private HtmlHelper _helper;
		private ColorPickerModel Model;
	
		public ColorPickerWrapper(HtmlHelper helper)
		{
			_helper = helper;
			// Every wrapper owns a fresh model, so options set on one picker never leak into
			// another.
			Model = new ColorPickerModel();
		}
	
		/// <summary>
		/// Sets the ID attribute for the rendered element.
		/// </summary>
		/// <param name='id'></param>
		public ColorPickerWrapper ID(string id)
		{
			Model.ID = id;		
			return this;
		}
		/// <summary>
		/// Provides a hash or dictionary of name/value pairs that will be rendered as attributes for the generated html element.
		/// </summary>
		/// <param name='value'>The IDictionary&lt;string, object>.</param>
		public ColorPickerWrapper HtmlAttributes(System.Collections.Generic.IDictionary<string, object> value)
		{
			Model.HtmlAttributes = value;		
			return this;
		}
		
		/// <summary>
		/// Collection of color arrays. Color can be represented as one of: color name (value from the Native Javascript API), hex value, rgb value, rgba value or hsla value.
		/// </summary>
		/// <param name='colors'>The string[][].</param>
		public ColorPickerWrapper Colors(string[][] colors)
		{
			Model.Colors = colors;
			return this;
		}
		
		/// <summary>
		/// Collection of colors. Color can be represented as one of: color name (value from the Native Javascript API), hex value, rgb value, rgba value or hsla value.
		/// </summary>
		/// <param name='standardColors'>The string[].</param>
		public ColorPickerWrapper StandardColors(string[] standardColors)
		{
			Model.StandardColors = standardColors;
			return this;
		}
		
		/// <summary>
		///  Sets how the widget will interact with the events
		/// </summary>
		/// <param name='events'>dictionary that contains all events to be set for the widget.</param>
		public ColorPickerWrapper ClientEvents(System.Collections.Generic.Dictionary<string, string> events)
		{
			// Replaces the whole event dictionary; events added earlier through AddClientEvent may
			// be lost if this is called after them.
			Model.ClientEvents = events;
			return this;
		}
		
		/// <summary>
		///  Sets how the widget will interact with adding events
		/// </summary>
		/// <param name='eventName'>The event name.</param>
		/// <param name='jsFunction'>The name of client-side function that should be called when this event is raised.</param>
		public ColorPickerWrapper AddClientEvent(System.String eventName, string jsFunction)
		{
			Model.AddClientEvent(eventName, jsFunction);
			return this;
		}
	
		/// <summary>
		/// Always creates the placeholder div itself, because it passes false for
		/// useExistingElement.
		/// </summary>
		public MvcHtmlString Render(){
	        var r = new ColorPickerRenderer(_helper,Model);
	        return MvcHtmlString.Create(r.Render(false));
	    }
	}
}
