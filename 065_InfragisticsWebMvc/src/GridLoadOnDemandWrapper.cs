/*
 * Builds a GridLoadOnDemand fluently. Each method writes one setting onto a single held instance
 * and returns the wrapper, so calls chain, and LoadOnDemand hands back the configured instance.
 */
using System.Collections.Generic;

namespace Infragistics.Web.Mvc {
    public class GridLoadOnDemandWrapper {
        /// <summary>
        /// Created with the feature's constructor defaults, so the URL keys are "page" and
        /// "pageSize" and the count key is "TotalRecordsCount" until they are overridden.
        /// </summary>
        private GridLoadOnDemand lod = new GridLoadOnDemand();

        public GridLoadOnDemandWrapper ClientEvents(Dictionary<string, string> clientEvents) {
            this.lod.ClientEvents = clientEvents;
            return this;
        }

        public GridLoadOnDemandWrapper AddClientEvent(string eventName, string eventHandler) {
            this.lod.AddClientEvent(eventName, eventHandler);
            return this;
        }

        /// <summary>
        /// Takes a plain int, so the size can be set but not cleared; if it is never set,
        /// TransformDataSource falls back to 25 rows per chunk.
        /// </summary>
        public GridLoadOnDemandWrapper ChunkSize(int chunkSize) {
            this.lod.ChunkSize = chunkSize;
            return this;
        }

        public GridLoadOnDemandWrapper ChunkIndexUrlKey(string chunkIndexUrlKey) {
            this.lod.ChunkIndexUrlKey = chunkIndexUrlKey;
            return this;
        }

        public GridLoadOnDemandWrapper ChunkSizeUrlKey(string chunkSizeUrlKey) {
            this.lod.ChunkSizeUrlKey = chunkSizeUrlKey;
            return this;
        }

        public GridLoadOnDemandWrapper DefaultChunkIndex(int defaultChunkIndex) {
            this.lod.DefaultChunkIndex = defaultChunkIndex;
            return this;
        }

        public GridLoadOnDemandWrapper CurrentChunkIndex(int currentChunkIndex) {
            this.lod.CurrentChunkIndex = currentChunkIndex;
            return this;
        }

        public GridLoadOnDemandWrapper LoadTrigger(LoadTrigger loadTrigger) {
            this.lod.LoadTrigger = loadTrigger;
            return this;
        }

        public GridLoadOnDemandWrapper LoadMoreDataButtonText(string text) {
            this.lod.LoadMoreDataButtonText = text;
            return this;
        }

        public GridLoadOnDemandWrapper RecordCountKey(string recordCountKey) {
            this.lod.RecordCountKey = recordCountKey;
            return this;
        }

        /// <summary>
        /// OpType.Local makes TransformDataSource return the whole data source instead of a
        /// Skip/Take slice.
        /// </summary>
        public GridLoadOnDemandWrapper Type(OpType type) {
            this.lod.Type = type;
            return this;
        }

        /// <summary>
        /// Returns the same instance every time, so later wrapper calls still change the object
        /// already handed out.
        /// </summary>
        public GridLoadOnDemand LoadOnDemand {
            get { return this.lod; }
        }
    }
}
