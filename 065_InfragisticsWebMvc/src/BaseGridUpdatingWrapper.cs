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
using Infragistics.Web.Mvc.Grid.Updating;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Defines a common base class for updating feature wrappers
    /// </summary>
    /// <typeparam name="T">The grid updating type.</typeparam>
    /// <typeparam name="TOut">The type returned from the grid updating methods.</typeparam>
    public abstract class BaseGridUpdatingWrapper<T, TOut> :
        LocalizationFeatureWrapper<T, TOut>
        where T : GridUpdating, new()
        where TOut : BaseGridUpdatingWrapper<T, TOut>
    {

        /// <summary>
        /// Returns the underlying <see cref="GridUpdating"/> component.
        /// </summary>
        /// <value>The updating component.</value>
        public T Updating
        {
            get
            {
                // Returns the live component rather than a copy.
                return this._component;
            }
        }

        /// <summary>
        /// Set the culture settings.
        /// </summary>
        public TOut Locale(Action<Grid.Updating.UpdatingLocaleBuilder<Grid.Updating.UpdatingLocale>> builder)
        {

            // A new builder per call, so a later Locale call replaces the earlier updating locale.
            var locale = new Grid.Updating.UpdatingLocaleBuilder<Grid.Updating.UpdatingLocale>();
            builder(locale);
            _component.Locale = locale.Locale;

            return this as TOut;
        }

        /// <summary>
        /// Allows defining column updating settings for each column via a lambda expression.
        /// </summary>
        /// <param name="builder">A lambda or delegate that can be used to configure the column updating settings</param>
        /// <returns>Underlying builder type BaseGridUpdatingWrapper</returns>
        public TOut ColumnSettings(Action<ColumnUpdatingSettingBuilder<ColumnUpdatingSetting>> builder)
        {
            // A new builder per call, so all earlier column updating settings are replaced.
            ColumnUpdatingSettingBuilder<ColumnUpdatingSetting> column = new ColumnUpdatingSettingBuilder<ColumnUpdatingSetting>();
            builder(column);
            _component.ColumnSettings = column.Settings;
            return this as TOut;
        }

        /// <summary>
        /// Specifies if pressing Enter key performs horizontal navigation.
        /// </summary>
        public TOut HorizontalMoveOnEnter(bool? horizontalMoveOnEnter)
        {
            _component.HorizontalMoveOnEnter = horizontalMoveOnEnter;
            return this as TOut;
        }

        /// <summary>
        /// Specifies if Ctrl+Arrow keys navigation skips read-only cells or not.
        /// </summary>
        public TOut ExcelNavigationMode(bool? excelNavigationMode)
        {
            _component.ExcelNavigationMode = excelNavigationMode;
            return this as TOut;
        }

        /// <summary>
        /// Invoked when changes have been successfully saved.
        /// </summary>
        public TOut SaveChangesSuccessHandler(string saveChangesSuccessHandler)
        {
            // The handler is passed as a string naming client-side code, not as a server delegate.
            _component.SaveChangesSuccessHandler = saveChangesSuccessHandler;
            return this as TOut;
        }

        /// <summary>
        /// Invoked when changes have failed to be saved.
        /// </summary>
        public TOut SaveChangesErrorHandler(string saveChangesErrorHandler)
        {
            _component.SaveChangesErrorHandler = saveChangesErrorHandler;
            return this as TOut;
        }

        /// <summary>
        /// Specifies if editor functionality is to also be presented for read-only cells, 
        /// e.g. proper date picker UI appears for date cells.
        /// </summary>
        public TOut ShowReadonlyEditors(bool? showReadonlyEditors)
        {
            _component.ShowReadonlyEditors = showReadonlyEditors;
            return this as TOut;
        }

        /// <summary>
        /// CSS definition as string determining the swipe acceptance distance,
        /// using which navigation is triggered by swiping through touch devices.
        /// </summary>
        public TOut SwipeDistance(string distance)
        {
            // A CSS distance string such as "50px", not a number.
            _component.SwipeDistance = distance;
            return this as TOut;
        }

        /// <summary>
        /// Allows continuing horizontal navigation upon reaching rightmost/leftmost cell.
        /// </summary>
        public TOut WrapAround(bool? wrap)
        {
            _component.WrapAround = wrap;
            return this as TOut;
        }

        /// <summary>
        /// Allows configuring editing dialog and its properties.
        /// </summary>
        public TOut RowEditDialogOptions(Action<RowEditDialogOptionsWrapper> config)
        {
            // The dialog options are built fresh on each call, so earlier dialog settings are
            // discarded.
            RowEditDialogOptionsWrapper rowEditDialogOptions = new RowEditDialogOptionsWrapper();
            config(rowEditDialogOptions);
            _component.RowEditDialogOptions = rowEditDialogOptions.RowEditDialogOptions;
            return this as TOut;
        }

        /// <summary>
        /// Specifies the editing mode used when editing cells.
        /// </summary>
        public TOut EditMode(GridEditMode mode)
        {
            _component.EditMode = mode;
            return this as TOut;
        }

        ///<summary>
        ///Allows setting grid triggers that will start edit mode.
        ///</summary>
        public TOut StartEditTriggers(GridStartEditTriggers triggers)
        {
            _component.StartEditTriggers = triggers;
            return this as TOut;
        }

        /// <summary>
        /// Allows adding new rows to the grid.
        /// </summary>
        public TOut EnableAddRow(bool? enable)
        {
            _component.EnableAddRow = enable;
            return this as TOut;
        }

        /// <summary>
        /// Allows deleting rows from the grid.
        /// </summary>
        public TOut EnableDeleteRow(bool? enable)
        {
            _component.EnableDeleteRow = enable;
            return this as TOut;
        }

        /// <summary>
        /// Allows showing the updating done and cancel edit buttons in each record.
        /// </summary>
        public TOut ShowDoneCancelButtons(bool? enable)
        {
            _component.ShowDoneCancelButtons = enable;
            return this as TOut;
        }

        /// <summary>
        /// Allows validating the editor value when editing a cell.
        /// </summary>
        public TOut Validation(bool? enable)
        {
            _component.Validation = enable;
            return this as TOut;
        }

        /// <summary>
        /// Whether cell update should throw an exception if data was modified since load
        /// </summary>
        public TOut EnableDataDirtyException(bool ? enable)
        {
            // Null leaves the option unset.
            _component.EnableDataDirtyException = enable;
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

        public TOut DialogWidget(string dialogWidget)
        {
            _component.DialogWidget = dialogWidget;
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
    }
}
