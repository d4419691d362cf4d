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
    /// Defines a common base class for selection feature wrappers
    /// </summary>
    /// <typeparam name="T">The grid selection type.</typeparam>
    /// <typeparam name="TOut">The type returned from the grid selection methods.</typeparam>
    public abstract class BaseGridSelectionWrapper<T, TOut> : LocalizationFeatureWrapper<T, TOut>
        where T : GridSelection, new()
        where TOut : BaseGridSelectionWrapper<T, TOut>
    {
        /// <summary>
        /// Enables multiple row selection.
        /// </summary>
        public TOut MultipleSelection(bool multipleSelection)
        {
            // Unlike most other wrappers, these setters take non-nullable bools, so every call
            // sends an explicit value.
            _component.MultipleSelection = multipleSelection;
            return this as TOut;
        }
        
        /// <summary>
        /// Allows row selection triggered by dragging the mouse over rows.
        /// </summary>
        public TOut MouseDragSelect(bool mouseDragSelect)
        {
            _component.MouseDragSelect = mouseDragSelect;
            return this as TOut;
        }

        /// <summary>
        /// Allows navigating to rows/records by swiping the touch device.
        /// </summary>
        public TOut Activation(bool activation)
        {
            _component.Activation = activation;
            return this as TOut;
        }

        /// <summary>
        /// Enables wrap around navigation when moving beyond the edges of the grid.
        /// </summary>
        public TOut WrapAround(bool wrapAround)
        {
            _component.WrapAround = wrapAround;
            return this as TOut;
        }


        /// <summary>
        /// Sets the selection mode for the row (row), cell (cell).
        /// </summary>
        public TOut Mode(SelectionMode mode)
        {
            _component.Mode = mode;
            return this as TOut;
        }

        /// <summary>
        /// Enables multiple cell selection without using the ctrl key.
        /// </summary>
        public TOut MultipleCellSelectOnClick(bool multipleCellSelectOnClick)
        {
            _component.MultipleCellSelectOnClick = multipleCellSelectOnClick;
            return this as TOut;
        }

        /// <summary>
        /// Allows cell selection triggered by dragging touch on cells.The mouseDragSelect 
        /// setting must be turned off when touchDragSelect is on.To scroll off-screen rows/records 
        /// into view one needs to drag the cells and pause at the edge of the grid.
        /// </summary>
        public TOut TouchDragSelect(bool touchDragSelect)
        {
            // Per the summary above, this should not be on together with MouseDragSelect; the
            // wrapper does not enforce that.
            _component.TouchDragSelect = touchDragSelect;
            return this as TOut;
        }

        /// <summary>
        /// Allows cells within rows or top level rows to be selected while adjacent child rows do not get selected.
        /// </summary>
        public TOut SkipChildren(bool skipChildren)
        {
            _component.SkipChildren = skipChildren;
            return this as TOut;
        }

        /// <summary>
        /// Allows ranges of cells to be selected using ctrl + click gesture.
        /// </summary>
        public TOut AllowMultipleRangeSelection(bool allowMultipleRangeSelection)
        {
            _component.AllowMultipleRangeSelection = allowMultipleRangeSelection;
            return this as TOut;
        }

        /// <summary>
        /// Set this to true to enable persistence of selected cells and active cell.
        /// </summary>
        /// <param name="persist"></param>
        /// <returns></returns>
        public TOut Persist(bool persist)
        {
            _component.Persist = persist;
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
        /// Returns the underlying <see cref="GridSelection"/> component.
        /// </summary>
        /// <value>The selection.</value>
        public T Selection
        {
            get
            {
                // Returns the live component rather than a copy.
                return this._component;
            }
        }
    }
}
