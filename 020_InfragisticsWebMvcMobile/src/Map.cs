/*
 * Fluent builder for a map widget in an MVC view. Each method writes one setting into a MapModel
 * and returns the builder. Series and BackgroundContent pass a new builder to a caller callback
 * and copy what it collected. Render hands the HtmlHelper and the model to MapRenderer and wraps
 * the markup it returns. DataBind binds only the series set so far, so call it after Series.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
	public class Map<T> : SeriesViewer<T, MapModel, Map<T>> where T : class
	{
        /// <summary>
        /// Kept only to be passed to MapRenderer in Render.
        /// </summary>
        HtmlHelper _helper;

		public Map(HtmlHelper helper)
        {
        	_helper = helper;
        }

		public Map<T> ID(string id)
        {
			Model.ID = id;
        	return this;
        }


		public Map<T> LocalSchemaTransform(bool localSchemaTransform)
        {
			Model.LocalSchemaTransform = localSchemaTransform;
        	return this;
        }


		public Map<T> Width(string width)
        {
			Model.Width = width;
        	return this;
        }


		public Map<T> Height(string height)
        {
			Model.Height = height;
        	return this;
        }


		public Map<T> DataBind()
        {
			// Binds the series present now; series set by a later Series call are not bound by
			// this call.
			Model.DataBind();
			return this;
        }

		public Map<T> Series(Action<MapSeriesBuilder<T>> builder)
        {
			var newBuilder = new MapSeriesBuilder<T>();
			builder(newBuilder);
			// Replaces the list from any earlier Series call rather than adding to it.
			Model.Series = newBuilder.Series;
			return this;
		}


		public Map<T> BackgroundContent(Action<BackgroundContentBuilder> builder)
        {
			var newBuilder = new BackgroundContentBuilder();
			// A null callback is allowed; no background is chosen, and null is stored.
			if (builder != null)
            {
				builder(newBuilder);
			}
			Model.BackgroundContent = newBuilder.BackgroundContent;
			return this;
		}


		public Map<T> DataSourceUrl(string dataSourceUrl)
        {
			Model.DataSourceUrl = dataSourceUrl;
            return this;
        }


		public Map<T> DataSourceType(string dataSourceType)
        {
			Model.DataSourceType = dataSourceType;
            return this;
        }


		public Map<T> ResponseDataKey(string responseDataKey)
        {
			Model.ResponseDataKey = responseDataKey;
            return this;
        }


		public Map<T> ResponseDataType(string responseDataType)
        {
			Model.ResponseDataType = responseDataType;
            return this;
        }


		public Map<T> OverviewPlusDetailPaneBackgroundImageUri(string overviewPlusDetailPaneBackgroundImageUri)
        {
			Model.OverviewPlusDetailPaneBackgroundImageUri = overviewPlusDetailPaneBackgroundImageUri;
        	return this;
        }


		public Map<T> CrosshairPoint(double x, double y)
        {
			// A new PointModel is created on each call, replacing any earlier crosshair point.
			PointModel pointModel = new PointModel(x, y);
			Model.CrosshairPoint = pointModel;
			return this;
        }


		public Map<T> HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
			Model.HtmlAttributes = htmlAttributes;
            return this;
        }


		public Map<T> Theme(string theme)
        {
			Model.Theme = theme;
        	return this;
        }


        public MvcHtmlString Render()
        {
            // Renders the model as it stands at this moment; settings made on the builder
            // afterwards are not in the output.
            return MvcHtmlString.Create(new MapRenderer(_helper, Model).Render());
        }
	}
}
