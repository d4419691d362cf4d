/*
 * Serializable fluent legend builder. Size, element ID, HTML attributes, legend type and client
 * events are written to the inherited LegendModel, and each method returns the same legend for
 * chaining.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Infragistics.Web.Mvc
{
	[Serializable]
	public class Legend<T> : LegendBase<T, LegendModel, Legend<T>> where T : class
	{
		LegendModel _model = new LegendModel();
		public Legend<T> Width(string width)
		{
			Model.Width = width;
			return this;
		}
		public Legend<T> Height(string height)
		{
			Model.Height = height;
			return this;
		}
		public Legend<T> ID(string elementID)
		{
			// The ID is written to the model's "element" key, not to an "id" key.
			Model.ID = elementID;
			return this;
		}
		public Legend<T> HtmlAttributes(IDictionary<string, object> htmlAttributes)
		{
			Model.HtmlAttributes = htmlAttributes;
			return this;
		}
		/// <summary>
		/// Accepts a nullable LegendType, so null can be passed straight through to the model.
		/// </summary>
		public Legend<T> LegendType(LegendType? type)
		{
			Model.LegendType = type;
			return this;
		}
		public Legend<T> ClientEvents(Dictionary<string, string> events)
		{
			Model.ClientEvents = events;
			return this;
		}
		public Legend<T> AddClientEvent(string eventName, string jsFunction)
		{
			Model.AddClientEvent(eventName, jsFunction);
			return this;
		}
	}
}
