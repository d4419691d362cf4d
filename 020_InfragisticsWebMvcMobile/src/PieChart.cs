using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Collections;
using System.Linq.Expressions;

namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Provides rendering for a pie chart
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class PieChart<T>
		: PieChartBase<T, PieChartModel, PieChart<T>>
		where T : class
	{
        /// <summary>
        /// Held for rendering only; Render passes it with the model to the renderer.
        /// </summary>
        private HtmlHelper _helper;
        /// <summary>
        /// Initializes a new instance of the PieChart class
        /// </summary>
        public PieChart(HtmlHelper helper)
        {
            _helper = helper;
        }

        /// <summary>
        /// Sets the ID of the PieChart control.
        /// </summary>
        /// <param name="id">A unique string identifier.</param>
        /// <returns></returns>
        public PieChart<T> ID(string id)
        {
            this.Model.ID = id;
            return this;
        }

        /// <summary>
        /// Sets the width of the pie chart.
        /// </summary>
        /// <param name="width">A string value consisting of a number or percentage, i.e. 300px, 70%, 40</param>
        /// <returns></returns>
        public PieChart<T> Width(string width)
        {
            this.Model.Width = width;
            return this;
        }

        /// <summary>
        /// Sets the height of the pie chart.
        /// </summary>
        /// <param name="height">A string value consisting of a number or percentage, i.e. 300px, 70%, 40</param>
        /// <returns></returns>
        public PieChart<T> Height(string height)
        {
            this.Model.Height = height;
            return this;
        }

		/// <summary>
		/// Binds the data of the chart model.
		/// </summary>
		/// <returns></returns>
		public PieChart<T> DataBind()
        {
			// Binding happens on the server model at the time of the call, so settings made
			// afterwards that affect data may not be reflected.
			this.Model.DataBind();
            return this;
        }

		/// <summary>
		/// Gets or sets the legend object.
		/// </summary>
		/// <param name="builder"></param>
		/// <returns></returns>
		public PieChart<T> Legend(System.Action<Legend> builder)
        {
			// A new Legend is built for each call, so calling Legend twice replaces the earlier
			// legend rather than merging.
			var l = new Legend();
			builder(l);

			this.Model.Legend = l.Model;			
			
            return this;
        }

		/// <summary>
		/// The Dependable property for adding the DataSourceUrl for the container.
		/// </summary>
		/// <param name="dataSourceUrl"></param>
		/// <returns></returns>
		public PieChart<T> DataSourceUrl(string dataSourceUrl)
        {
			this.Model.DataSourceUrl = dataSourceUrl;
            return this;
        }

		/// <summary>
		/// Gets or sets the DataSourceType.
		/// </summary>
		/// <param name="dataSourceType"></param>
		/// <returns></returns>
		public PieChart<T> DataSourceType(string dataSourceType)
        {
			this.Model.DataSourceType = dataSourceType;
            return this;
        }

		/// <summary>
		/// Gets or sets a value indicating the indeces for the exploded slices of the pie chart series.
		/// </summary>
		/// <param name="explodedSlices"></param>
		/// <returns></returns>
		public PieChart<T> ExplodedSlices(string explodedSlices)
        {
			// Splits on single spaces only; "1 3 5" gives indexes 1, 3 and 5, while tokens
			// separated by commas or containing other text fail parsing.
			string[] actual = explodedSlices.Split(new char[] { ' ' });
			
			var indexes = new List<int>();
			int index;
			foreach (string s in actual)
			{
				// Tokens that are not integers, including empty ones from repeated spaces, are
				// skipped, so "1  x 2" yields 1 and 2.
				if (int.TryParse(s, out index))
				{
					indexes.Add(index);
				}
			}			

			// Duplicates and negative numbers are kept as parsed; an input with no valid numbers
			// stores an empty array.
			this.Model.ExplodedSlices = indexes.ToArray();

			return this;
        }
		/// <summary>
		/// Gets or sets a value indicating the indeces for the exploded slices of the pie chart series.
		/// </summary>
		/// <param name="explodedSlices"></param>
		/// <returns></returns>
		public PieChart<T> ExplodedSlices(int[] explodedSlices)
        {
			// The array is stored as passed, so later changes by the caller to the same array are
			// visible in the model.
			this.Model.ExplodedSlices = explodedSlices;

			return this;
        }

		/// <summary>
		/// Gets or sets the json response data key.
		/// </summary>
		/// <param name="responseDataKey"></param>
		/// <returns></returns>
		public PieChart<T> ResponseDataKey(string responseDataKey)
        {
			this.Model.ResponseDataKey = responseDataKey;
            return this;
        }

		/// <summary>
		/// Gets or sets the response data type.
		/// </summary>
		/// <param name="responseDataType"></param>
		/// <returns></returns>
		public PieChart<T> ResponseDataType(string responseDataType)
        {
			this.Model.ResponseDataType = responseDataType;
            return this;
        }

        /// <summary>
		/// Gets or sets the name of the data item member that provides the value for each pie slice from a property expression.
        /// </summary>
        /// <typeparam name="TProperty">The type of the return value of the lambda expression but typically also the type of the property identified by the lambda expression.</typeparam>
        /// <param name="expr">A lambda expression of the form <c>m => m.Property</c></param>
        /// <returns></returns>
        public PieChart<T> ValueMemberPath<TProperty>(
            Expression<Func<T, TProperty>> expr)
        {
            var modelMetadata = ModelMetadata.FromLambdaExpression<T, TProperty>(expr, new ViewDataDictionary<T>());
            this.Model.ValueMemberPath = modelMetadata.PropertyName;
            return this;
        }

        /// <summary>
		/// Gets or sets the name of the data item member that provides the label for each pie slice from a property expression.
        /// </summary>
        /// <typeparam name="TProperty">The type of the return value of the lambda expression but typically also the type of the property identified by the lambda expression.</typeparam>
        /// <param name="expr">A lambda expression of the form <c>m => m.Property</c></param>
        /// <returns></returns>
        public PieChart<T> LabelMemberPath<TProperty>(
            Expression<Func<T, TProperty>> expr)
        {
            var modelMetadata = ModelMetadata.FromLambdaExpression<T, TProperty>(expr, new ViewDataDictionary<T>());
            this.Model.LabelMemberPath = modelMetadata.PropertyName;
            return this;
        }

		/// <summary>
		/// Gets or sets a value indicating whether the tooltip will be shown.
		/// </summary>
		/// <param name="showToolTip"></param>
		/// <returns></returns>
		public PieChart<T> ShowTooltip(bool showToolTip)
        {
			this.Model.ShowTooltip = showToolTip;
            return this;
        }

		/// <summary>
		/// Gets or sets the template to be used to display in the tooltip.
		/// </summary>
		/// <param name="tooltipTemplate"></param>
		/// <returns></returns>
		public PieChart<T> TooltipTemplate(string tooltipTemplate)
        {
			this.Model.TooltipTemplate = tooltipTemplate;
            return this;
        }

		/// <summary>
		/// Set this to false if the model should fit a local schema transform function.
		/// </summary>
		/// <param name="localSchemaTransform"></param>
		/// <returns></returns>
		public PieChart<T> LocalSchemaTransform(bool localSchemaTransform)
        {
			this.Model.LocalSchemaTransform = localSchemaTransform;
            return this;
        }			
		
		/// <summary>
		/// Sets HTML attributes to be rendered on the control's div
		/// </summary>
		/// <remarks>
		/// Only certain HTML attributes will be rendered on the control's top level div.
		/// Supported HTML attributes: class, dir, id, lang, style, tabindex, title, xml:lang
		/// </remarks>
		/// <param name="htmlAttributes"></param>
		/// <returns></returns>
		public PieChart<T> HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
			// The dictionary is stored as given; only the attributes listed above are rendered on
			// the top-level div.
			this.Model.HtmlAttributes = htmlAttributes;

			return this;
		}

        /// <summary>
        /// Sets jQuery UI theme on this widget.
        /// </summary>
        /// <param name="theme"></param>
        /// <returns></returns>
        public PieChart<T> Theme(string theme)
        {
            this.Model.Theme = theme;
            return this;
        }

        /// <summary>
        /// Renders the control to the response.
        /// </summary>
        public MvcHtmlString Render()
        {
            // Render must be called after all settings, since the renderer reads the model as it
            // stands at this point.
            return MvcHtmlString.Create(new PieChartRenderer(_helper, this.Model).Render());
        }		
	}
}
