using System.Collections.Generic;
using System.Linq;
using Infragistics.Web.Mvc.Grid;
using System.Web.Mvc;
using Infragistics.JsonNet;
using Newtonsoft.Json;
using Infragistics.Serialization;
using Newtonsoft.Json.Serialization;
using System.Numerics;
using System.Web;
using Infragistics.Web.Mvc.Framework;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Defines a common base class for row selectors feature wrappers
    /// </summary>
    /// <typeparam name="T">The row selectors component type.</typeparam>
    /// <typeparam name="TOut">The usage type that can possibly change based on configuration from the wrapper.</typeparam>
    public abstract class BaseGridRowSelectorsWrapper<T, TOut> : LocalizationFeatureWrapper<T, TOut>
        where T : GridRowSelectors, new()
        where TOut : BaseGridRowSelectorsWrapper<T, TOut>
    {
        /// <summary>
        ///  Whether to enable row numbering.
        /// </summary>
        /// <param name="enableRowNumbering">The enable row numbering.</param>
        /// <returns></returns>
        public TOut EnableRowNumbering(bool? enableRowNumbering)
        {
            // All of these setters take nullable values, and null leaves the option unset rather
            // than false.
            _component.EnableRowNumbering = enableRowNumbering;
            return this as TOut;
        }

        /// <summary>
        /// Whether to enable checkboxes.
        /// </summary>
        /// <param name="enableCheckBoxes">The enable check boxes.</param>
        /// <returns></returns>
        public TOut EnableCheckBoxes(bool? enableCheckBoxes)
        {
            _component.EnableCheckBoxes = enableCheckBoxes;
            return this as TOut;
        }

        /// <summary>
        /// Integer determining the starting number of row numbering.
        /// </summary>
        /// <param name="rowNumberingSeed">The row numbering seed.</param>
        /// <returns></returns>
        public TOut RowNumberingSeed(int? rowNumberingSeed)
        {
            // Gives the number that row numbering starts from. Null leaves the component default.
            _component.RowNumberingSeed = rowNumberingSeed;
            return this as TOut;
        }

        /// <summary>
        /// CSS definition as string determining the width of the row selector column.
        /// </summary>
        /// <param name="rowSelectorsColumnWidth">Width of the row selectors column.</param>
        /// <returns></returns>
        public TOut RowSelectorsColumnWidth(string rowSelectorsColumnWidth)
        {
            // Passed as a CSS width string, for example "40px", not as a number.
            _component.RowSelectorsColumnWidth = rowSelectorsColumnWidth;
            return this as TOut;
        }

        public TOut RequireSelection(bool? requireSelection)
        {
            // Null leaves this unset, so the component default applies.
            _component.RequireSelection = requireSelection;
            return this as TOut;
        }

        public TOut ShowCheckBoxesOnFocus(bool? showCheckBoxesOnFocus)
        {
            _component.ShowCheckBoxesOnFocus = showCheckBoxesOnFocus;
            return this as TOut;
        }

        /// <summary>
        /// Sets the client event handlers.
        /// </summary>
        /// <param name="clientEvents">The client events.</param>
        public TOut ClientEvents(Dictionary<string, string> clientEvents)
        {
            // This replaces the whole handler dictionary.
            _component.ClientEvents = clientEvents;
            return this as TOut;
        }

        /// <summary>
        /// Adds a client event.
        /// </summary>
        /// <param name="eventName">Name of the event.</param>
        /// <param name="eventHandler">The event handler.</param>
        public TOut AddClientEvent(string eventName, string eventHandler)
        {
            _component.AddClientEvent(eventName, eventHandler);
            return this as TOut;
        }

        /// <summary>
        /// Sets a value indicating whether this instance is child.
        /// </summary>
        /// <param name="inherit">if set to <c>true</c> [inherit].</param>
        public TOut Inherit(bool? inherit)
        {
            _component.Inherit = inherit;
            return this as TOut;
        }

        /// <summary>
        /// Specifies if the Select All header shows all rows on all pages.
        /// </summary>
        /// <param name="enableSelectAllForPaging">if set to <c>true</c> [enable select all for paging].</param>
        /// <returns></returns>
        public TOut EnableSelectAllForPaging(bool? enableSelectAllForPaging)
        {
            // The two template setters below apply when this paging-wide select-all option is
            // used.
            _component.EnableSelectAllForPaging = enableSelectAllForPaging;
            return this as TOut;
        }

        public TOut SelectAllForPagingTemplate(string selectAllForPagingTemplate)
        {
            // Taken as a template string and stored without any check.
            _component.SelectAllForPagingTemplate = selectAllForPagingTemplate;
            return this as TOut;
        }

        public TOut DeselectAllForPagingTemplate(string deselectAllForPagingTemplate)
        {
            _component.DeselectAllForPagingTemplate = deselectAllForPagingTemplate;
            return this as TOut;
        }

        /// <summary>
        /// Returns the underlying <see cref="GridRowSelectors"/> component.
        /// </summary>
        /// <value>The row selectors.</value>
        public T RowSelectors
        {
            get
            {
                // Returns the live component rather than a copy.
                return this._component;
            }
        }
    }
}
