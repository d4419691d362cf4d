using System;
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
    /// Defines a common base class for resizing feature wrappers
    /// </summary>
    /// <typeparam name="T">The resizing component type.</typeparam>
    /// <typeparam name="TOut">The type returned from the grid resizing methods.</typeparam>
    public abstract class BaseGridResizingWrapper<T, TOut> :
        LocalizationFeatureWrapper<T, TOut>
        where T : GridResizing, new()
        where TOut : BaseGridResizingWrapper<T, TOut>
    {
        /// <summary>
        /// Allows defining column resize settings for each column via a lambda expression.
        /// </summary>
        /// <param name="builder">A lambda or delegate that can be used to configure the column resizing settings</param>
        /// <returns>Underlying builder type BaseGridResizingWrapper</returns>
        public TOut ColumnSettings(Action<ColumnResizingSettingBuilder> builder)
        {
            // A new settings builder is used per call, so calling ColumnSettings again replaces
            // all earlier column settings.
            ColumnResizingSettingBuilder column = new ColumnResizingSettingBuilder();
            builder(column);
            _component.ColumnSettings = column.Settings;
            return this as TOut;
        }

        /// <summary>
        /// Enables resize the columns by doulbe-clicking the column boundaries
        /// or any vertical line along a row or header cell.
        /// </summary>
        /// <param name="allow">Sets enabling or disabling resize the columns by doulbe-clicking</param>
        /// <returns>Underlying builder type BaseGridResizingWrapper</returns>
        public TOut AllowDoubleClickToResize(bool? allow)
        {
            // Null leaves the option unset instead of sending false.
            _component.AllowDoubleClickToResize = allow;
            return this as TOut;
        }

        /// <summary>
        /// Enables deferred resizing behavior when it is set to true.
        /// Column resizing is shown as indication bar movement, 
        /// column is not resized until the mouse button is released.
        /// 
        /// </summary>
        /// <param name="deferredResizing">Sets deferred resizing.</param>
        /// <returns></returns>
        public TOut DeferredResizing(bool? deferredResizing)
        {
            _component.DeferredResizing = deferredResizing;
            return this as TOut;
        }

        /// <summary>
        /// Specifies the space, in pixels to either side of the column boundary 
        /// that will display the resizing handles.
        /// For example, when set to 4, the resizing handles will be shown 4 
        /// pixels to the left and right of the column boundary.
        /// 
        /// </summary>
        /// <param name="handleTreshold">The number of pixels representing the extended space of the resizing handles.</param>
        /// <returns></returns>
        public TOut HandleTreshold(int? handleTreshold)
        {
            // The member name keeps its spelling (Treshold), so it must match the component
            // property of the same name.
            _component.HandleTreshold = handleTreshold;
            return this as TOut;
        }
        /// <summary>
        /// Sets a value indicating whether this instance is child.
        /// </summary>
        /// <param name="inherit">if set to <c>true</c> [inherit].</param>
        public TOut Inherit(bool? inherit)
        {
            // Null leaves inheritance unset so the component's default applies.
            _component.Inherit = inherit;
            return this as TOut;
        }

        /// <summary>
        /// Sets the client event handlers.
        /// </summary>
        /// <param name="clientEvents">The client events.</param>
        public TOut ClientEvents(Dictionary<string, string> clientEvents)
        {
            // This replaces the entire handler dictionary.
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
        /// Returns the underlying <see cref="GridResizing"/> component.
        /// </summary>
        /// <value>The resizing component.</value>
        public T Resizing
        {
            get
            {
                // Returns the live component rather than a copy, so edits through it also apply to
                // the configured grid.
                return this._component;
            }
        }
    }
}
