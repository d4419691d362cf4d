using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Fluent wrapper for DoughnutChart.
    /// </summary>
    public class DoughnutChart<T> where T : class
    {
        /// <summary>
        /// Kept only to hand to the renderer; every setter writes straight into Model, so the
        /// helper plays no part until Render is called.
        /// </summary>
        private HtmlHelper _helper;
        /// <summary>
        /// Specifies whether user will be able to select a slice.
        /// </summary>
        /// <param name="allowSliceSelection">Specifies whether user will be able to select a slice.</param>
        /// <returns>The current instance of class.</returns>
        public DoughnutChart<T> AllowSliceSelection(bool allowSliceSelection) {
            this.Model.AllowSliceSelection = allowSliceSelection;
            return this;
        }
        /// <summary>
        /// Specifies whether user will be able to explode a slice by dragging it.
        /// </summary>
        /// <param name="allowSliceExplosion">Specifies whether user will be able to explode a slice by dragging it.</param>
        /// <returns>The current instance of class.</returns>
        public DoughnutChart<T> AllowSliceExplosion(bool allowSliceExplosion) {
            this.Model.AllowSliceExplosion = allowSliceExplosion;
            return this;
        }
        /// <summary>
        /// Sets the inner extent of the doughnut.
        /// </summary>
        /// <param name="innerExtent">The inner extent.</param>
        /// <returns>The current instance of class.</returns>
        public DoughnutChart<T> InnerExtent(double innerExtent) {
            this.Model.InnerExtent = innerExtent;
            return this;
        }
        private DoughnutChartModel _model = new DoughnutChartModel();
        /// <summary>
        /// Access the model object containing all the settings for the DoughnutChart.
        /// </summary>
        public DoughnutChartModel Model { get { return this._model;} }
        public DoughnutChart(HtmlHelper helper)
        {
            _helper = helper;
        }
        /// <summary>
        /// Sets the id of the igDoughnutChart.
        /// </summary>
        /// <param name="id">The id of the igDoughnutChart.</param>
        /// <returns>The current instance of class.</returns>
        public DoughnutChart<T> ID(string id)
        {
            Model.ID = id;
            return this;
        }
        /// <summary>
        /// Value indicating Width of Doughnut Chart
        /// </summary>
        /// <param name="width">Width of the chart</param>
        /// <returns>The current instance of class.</returns>
        public DoughnutChart<T> Width(string width) {
            this.Model.Width = width;
            return this;
        }
        /// <summary>
        /// Value indicating Height of Doughnut Chart
        /// </summary>
        /// <param name="height">Height of the chart</param>
        /// <returns>The current instance of class.</returns>
        public DoughnutChart<T> Height(string height) {
            this.Model.Height = height;
            return this;
        }
        /// <summary>
        /// Define the Series options for the series.
        /// </summary>
        /// <param name="builder">RingSeriesBuilder using Action to build and return Action of RingSeriesModel.</param>
        /// <returns>The current instance of class.</returns>
        public DoughnutChart<T> Series(Action<RingSeriesBuilder<T>> builder)
        {
            // A fresh builder is made on each call, so calling Series twice replaces the earlier
            // rings rather than appending to them.
            RingSeriesBuilder<T> df = new RingSeriesBuilder<T>();
            builder(df);
            // The list is taken from the builder after the callback returns, so rings added inside
            // the callback are included in the order they were added.
            this.Model.Series = df.Series;
            return this;
        }
        /// <summary>
        /// Specifies value for HtmlAttributes
        /// </summary>
        /// <param name="htmlAttributes">A nested container of htmlAttributes</param>
        /// <returns>The current instance of class.</returns>
        public DoughnutChart<T> HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            this.Model.HtmlAttributes = htmlAttributes;
            return this;
        }
        /// <summary>
        /// Render the igDoughnutChart.
        /// </summary>
        /// <returns>The <see cref="MvcHtmlString"/> containing the javascript for the DoughnutChart.</returns>
        public MvcHtmlString Render()
        {
            // Render reads Model as it stands at this moment; settings chained after Render do not
            // reach the output.
            return new MvcHtmlString(new DoughnutChartRenderer(_helper, Model).Render(false));
        }

        /// <summary>
        /// Databinds the underlying Series associated with this Doughnut.
        /// </summary>
        /// <returns>The current instance of class.</returns>
        public DoughnutChart<T> DataBind() {
            // DataBind walks Model.Series, so it needs Series to have been called first; with no
            // series set it depends on what the model returns for an unset list.
            this.Model.DataBind();
            return this;
        }

        /// <summary>
        /// Sets the events on the igDoughnutChart.
        /// </summary>
        /// <param name="events">The dictionary of event names and javascript functions.</param>
        /// <returns>The current instance of class.</returns>
        public DoughnutChart<T> ClientEvents(Dictionary<string, string> events)
        {
            // Replaces the whole event dictionary, so any events added earlier with AddClientEvent
            // are lost; call this before AddClientEvent, not after.
            this.Model.ClientEvents = events;
            return this;
        }

        /// <summary>
        /// Adds a javascript function to the event to the igDoughnutChart widget.
        /// </summary>
        /// <param name="eventName">The name of the event to attach to.</param>
        /// <param name="jsFunction">The javascript function to attach to the event.</param>
        /// <returns>The current instance of class.</returns>
        public DoughnutChart<T> AddClientEvent(string eventName, string jsFunction)
        {
            // Adds to the dictionary already held by the model, so it works together with a prior
            // ClientEvents call instead of overwriting it.
            this.Model.AddClientEvent(eventName, jsFunction);
            return this;
        }
    }
}
