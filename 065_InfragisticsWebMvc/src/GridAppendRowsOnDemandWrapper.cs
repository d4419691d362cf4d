using System;
using System.Collections.Generic;
using Infragistics.Web.Mvc.Grid;
using System.Web.Mvc;
using Infragistics.JsonNet;
using System.Drawing;
using Newtonsoft.Json;
using Infragistics.Serialization;
using Newtonsoft.Json.Serialization;
using System.Numerics;
using System.Web;
using Infragistics.Web.Mvc.Framework;


namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Fluent builder for GridAppendRowsOnDemand. Each setter writes to the wrapped component and
    /// returns this wrapper so calls can be chained.
    /// </summary>
    public class GridAppendRowsOnDemandWrapper : LocalizationFeatureWrapper<GridAppendRowsOnDemand, GridAppendRowsOnDemandWrapper>
    {
        /// <summary>
        /// Set the culture settings.
        /// </summary>
        public GridAppendRowsOnDemandWrapper Locale(Action<Grid.AppendRowsOnDemand.AppendRowsOnDemandLocaleBuilder<Grid.AppendRowsOnDemand.AppendRowsOnDemandLocale>> builder)
        {

            // A fresh locale builder is created on each call, so calling Locale again replaces the
            // earlier locale instead of merging with it.
            var locale = new Grid.AppendRowsOnDemand.AppendRowsOnDemandLocaleBuilder<Grid.AppendRowsOnDemand.AppendRowsOnDemandLocale>();
            builder(locale);
            // Only the locale produced by the builder is kept. The builder itself is discarded
            // once the callback returns.
            _component.Locale = locale.Locale;

            return this;
        }


        /// <summary>
        /// Set the client event handlers.
        /// </summary>
        /// <param name="clientEvents">The client events.</param>
        public GridAppendRowsOnDemandWrapper ClientEvents(Dictionary<string, string> clientEvents)
        {
            // This replaces the whole handler dictionary. Use AddClientEvent to add one handler
            // without dropping the others.
            _component.ClientEvents = clientEvents;
            return this;
        }

        /// <summary>
        /// Add client event.
        /// </summary>
        /// <param name="eventName">Name of the event.</param>
        /// <param name="eventHandler">The event handler.</param>
        public GridAppendRowsOnDemandWrapper AddClientEvent(string eventName, string eventHandler)
        {
            _component.AddClientEvent(eventName, eventHandler);
            return this;
        }

        /// <summary>
        /// Sets the size of the data chunks to be loaded.
        /// </summary>
        /// <param name="chunkSize">Size of the chunk.</param>
        /// <returns></returns>
        public GridAppendRowsOnDemandWrapper ChunkSize(int chunkSize)
        {
            // Setting this also changes the server-side default chunk size that
            // TransformDataSource uses when the request has no chunk keys.
            _component.ChunkSize = chunkSize;
            return this;
        }

        /// <summary>
        /// Sets the chunk index URL key.
        /// </summary>
        /// <param name="chunkIndexUrlKey">The chunk index URL key.</param>
        public GridAppendRowsOnDemandWrapper ChunkIndexUrlKey(string chunkIndexUrlKey)
        {
            // TransformDataSource reads the chunk index from the query string under this key, so
            // it must match the name the client sends.
            _component.ChunkIndexUrlKey = chunkIndexUrlKey;
            return this;
        }

        /// <summary>
        /// Sets the size of the chunk URL key.
        /// </summary>
        /// <param name="chunkSizeUrlKey">The chunk size URL key.</param>
        /// <returns></returns>
        public GridAppendRowsOnDemandWrapper ChunkSizeUrlKey(string chunkSizeUrlKey)
        {
            // This must match the client's parameter name. Both this key and the index key must be
            // present before the request is sliced.
            _component.ChunkSizeUrlKey = chunkSizeUrlKey;
            return this;
        }

        /// <summary>
        /// Sets the index of the default chunk to be loaded initially.
        /// </summary>
        /// <param name="defaultChunkIndex">Index of the default chunk.</param>
        /// <returns></returns>
        public GridAppendRowsOnDemandWrapper DefaultChunkIndex(int defaultChunkIndex)
        {
            _component.DefaultChunkIndex = defaultChunkIndex;
            return this;
        }

        /// <summary>
        /// Sets the index of the current chunk.
        /// </summary>
        /// <param name="currentChunkIndex">Index of the current chunk.</param>
        /// <returns></returns>
        public GridAppendRowsOnDemandWrapper CurrentChunkIndex(int currentChunkIndex)
        {
            // TransformDataSource does not read this value; it slices from the query-string index.
            _component.CurrentChunkIndex = currentChunkIndex;
            return this;
        }

        /// <summary>
        /// Sets the load trigger.
        /// </summary>
        /// <param name="loadTrigger">The load trigger.</param>
        public GridAppendRowsOnDemandWrapper LoadTrigger(LoadTrigger loadTrigger)
        {
            _component.LoadTrigger = loadTrigger;
            return this;
        }

        /// <summary>
        /// Sets the text that should be displayed in the load more results button
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        public GridAppendRowsOnDemandWrapper LoadMoreDataButtonText(string text)
        {
                _component.LoadMoreDataButtonText = text;            
            return this;
        }

        /// <summary>
        /// Sets the record count key.
        /// </summary>
        /// <param name="recordCountKey">The record count key.</param>
        /// <returns></returns>
        public GridAppendRowsOnDemandWrapper RecordCountKey(string recordCountKey)
        {
            _component.RecordCountKey = recordCountKey;
            return this;
        }

        /// <summary>
        /// Sets the type.
        /// </summary>
        /// <param name="type">The type.</param>
        public GridAppendRowsOnDemandWrapper Type(OpType type)
        {
            // Setting OpType.Local makes TransformDataSource always return the whole data source,
            // even when chunk keys are present.
            _component.Type = type;
            return this;
        }

        /// <summary>
        /// Exposes the configured component so the caller can hand it to the grid after chaining.
        /// </summary>
        public GridAppendRowsOnDemand AppendRowsOnDemand
        {
            get
            {
                return this._component;
            }
        }

    }
}
