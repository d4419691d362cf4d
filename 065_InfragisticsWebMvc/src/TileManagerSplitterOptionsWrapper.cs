namespace Infragistics.Web.Mvc
{
    using System.Collections.Generic;

    /// <summary>
    /// Defines a wrapper type for a <see cref="Infragistics.Web.Mvc.TileManagerSplitterOptions">TileManagerSplitterOptions</see>
    /// </summary>
    public class TileManagerSplitterOptionsWrapper
    {
        /// <summary>
        /// Gets or sets the <see cref="Infragistics.Web.Mvc.TileManagerSplitterOptions">TileManagerSplitterOptions</see><see cref="Infragistics.Web.Mvc.ModelBase"/> model object
        /// </summary>
        public TileManagerSplitterOptions Model { get; set; }

        /// <summary>
        /// Constructs a new TileManagerSplitterOptionsWrapper wrapper instance
        /// </summary>
        /// <param name="model">A <see cref="Infragistics.Web.Mvc.TileManagerSplitterOptions">TileManagerSplitterOptions</see><see cref="Infragistics.Web.Mvc.ModelBase"/> model object</param>
        public TileManagerSplitterOptionsWrapper(TileManagerSplitterOptions model)
        {
            // The wrapper keeps a reference to the model. When TileManagerWrapper.SplitterOptions
            // builds it, every setter changes the splitter options held by that tile manager
            // model.
            this.Model = model;
        }

        #region ForTE

        /// <summary>
        /// Implements <see cref="Infragistics.Web.Mvc.TileManagerSplitterOptions.Enabled" />.
        /// </summary>
        /// <param name="enabled">The enabled setting value.</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerSplitterOptionsWrapper Enabled(bool? enabled)
        {
            // Each setter returns this wrapper so calls can be chained. Values are stored as
            // given, and null is accepted for every bool? option.
            this.Model.Enabled = enabled;
            return this;
        }

        /// <summary>
        /// Implements <see cref="Infragistics.Web.Mvc.TileManagerSplitterOptions.Collapsible" />.
        /// </summary>
        /// <param name="collapsible">The collapsible setting value.</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerSplitterOptionsWrapper Collapsible(bool? collapsible)
        {
            this.Model.Collapsible = collapsible;
            return this;
        }

        /// <summary>
        /// Implements <see cref="Infragistics.Web.Mvc.TileManagerSplitterOptions.Collapsed" />.
        /// </summary>
        /// <param name="collapsed">The collapsed setting value.</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerSplitterOptionsWrapper Collapsed(bool? collapsed)
        {
            this.Model.Collapsed = collapsed;
            return this;
        }

        /// <summary>
        /// Implements <see cref="Infragistics.Web.Mvc.TileManagerSplitterOptions.Events" />.
        /// </summary>
        /// <param name="clientEvents">The client events to add to the model.</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerSplitterOptionsWrapper ClientEvents(Dictionary<string, string> clientEvents)
        {
            // Assigns a whole dictionary of event names to handler strings in one call, where
            // AddClientEvent below takes one pair at a time.
            this.Model.Events.ClientEvents = clientEvents;

            return this;
        }

        /// <summary>
        /// Add a new key-value pair <see cref="Infragistics.Web.Mvc.TileManagerSplitterOptions.Events"/> to the <see cref="Infragistics.Web.Mvc.TileManagerSplitterOptions"/> model.
        /// </summary>
        /// <param name="eventName">A valid event.</param>
        /// <param name="eventHandler">Client-side function (as a string used as the callback handler)</param>
        /// <returns>This wrapper instance</returns>
        public TileManagerSplitterOptionsWrapper AddClientEvent(string eventName, string eventHandler)
        {
            // The handler is a string of client-side script, so the server cannot check it; a
            // wrong function name surfaces only when the browser runs the event.
            this.Model.Events.AddClientEvent(eventName, eventHandler);

            return this;
        }
        #endregion
    }
}
