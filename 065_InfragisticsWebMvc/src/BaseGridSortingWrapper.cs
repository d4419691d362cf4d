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
using Infragistics.Web.Mvc.Grid.Sorting;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Defines a common base class for sorting feature wrappers
    /// </summary>
    /// <typeparam name="T">The sorting component type.</typeparam>
    /// <typeparam name="TOut">The usage type that can possibly change based on configuration from the wrapper.</typeparam>
    public abstract class BaseGridSortingWrapper<T, TOut> :
        LocalizationFeatureWrapper<T, TOut>
        where T : GridSorting, new()
        where TOut : BaseGridSortingWrapper<T, TOut>
    {
        /// <summary>
        /// Returns the underlying grid sorting component
        /// </summary>
        public T Sorting
        {
            get
            {
                // Returns the live component rather than a copy.
                return _component;
            }
        }

        /// <summary>
        /// Allows setting localization via fluent API
        /// </summary>
        /// <param name="builder"></param>
        /// <returns></returns>
        public TOut Locale(Action<Grid.Sorting.SortingLocaleBuilder<Grid.Sorting.SortingLocale>> builder)
        {

            // A new builder per call, so a later Locale call replaces the earlier sorting locale.
            var locale = new Grid.Sorting.SortingLocaleBuilder<Grid.Sorting.SortingLocale>();
            builder(locale);
            _component.Locale = locale.Locale;

            return this as TOut;
        }

        /// <summary>
        /// Allows setting column sorting per column
        /// </summary>
        /// <param name="builder"></param>
        /// <returns></returns>
        public TOut ColumnSettings(Action<ColumnSortingSettingBuilder<ColumnSortingSetting>> builder)
        {
            // A new builder per call, so all earlier column sorting settings are replaced.
            ColumnSortingSettingBuilder<ColumnSortingSetting> column = new ColumnSortingSettingBuilder<ColumnSortingSetting>();
            builder(column);
            _component.ColumnSettings = column.Settings;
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
        /// Type of the operation.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public TOut Type(OpType type)
        {
            _component.Type = type;
            return this as TOut;
        }

        /// <summary>
        /// Case sensitive sorting
        /// </summary>
        /// <param name="caseSensitive">The case sensitive flag.</param>
        /// <returns></returns>
        public TOut CaseSensitive(bool caseSensitive)
        {
            _component.CaseSensitive = caseSensitive;
            return this as TOut;
        }
        /// <summary>
        /// Defines if apply sorting header cell styles.
        /// </summary>
        public TOut ApplyColumnCss(bool applySortedColumnCss)
        { 
            // The wrapper method is named ApplyColumnCss but it sets ApplySortedColumnCss.
            _component.ApplySortedColumnCss = applySortedColumnCss;
            return this as TOut;
        }

        public TOut SortUrlKey(string sortUrlKey)
        {
            _component.SortUrlKey = sortUrlKey;
            return this as TOut;
        }

        public TOut SortUrlAscValueKey(string sortUrlKeyAscValue)
        {
            // The wrapper method name differs from the property: SortUrlAscValueKey sets
            // SortUrlKeyAscValue.
            _component.SortUrlKeyAscValue = sortUrlKeyAscValue;
            return this as TOut;
        }

        public TOut SortUrlKeyDescValue(string sortUrlKeyDescValue)
        {
            _component.SortUrlKeyDescValue = sortUrlKeyDescValue;
            return this as TOut;
        }

        public TOut Mode(SortingMode mode)
        {
            _component.Mode = mode;
            return this as TOut;
        }

        public TOut FirstSortDirection(string firstSortDirection)
        {
            // Stored as a free string with no check against the asc or desc values.
            _component.FirstSortDirection = firstSortDirection;
            return this as TOut;
        }

        public TOut CustomSortFunction(string customSortFunction)
        {
            // Taken as a string and stored without any check.
            _component.CustomSortFunction = customSortFunction;
            return this as TOut;
        }

        public TOut SortedColumnTooltip(string sortedColumnTooltip)
        {
            _component.SortedColumnTooltip = sortedColumnTooltip;
            return this as TOut;
        }

        public TOut ModalDialogButtonApplyText(string modalDialogButtonApplyText)
        {
            _component.ModalDialogButtonApplyText = modalDialogButtonApplyText;
            return this as TOut;
        }

        public TOut SortingDialogContainment(string sortingDialogContainment)
        {
            _component.SortingDialogContainment = sortingDialogContainment;
            return this as TOut;
        }

        public TOut ModalDialogSortOnClick(bool modalDialogSortOnClick)
        {
            _component.ModalDialogSortOnClick = modalDialogSortOnClick;
            return this as TOut;
        }

        public TOut ModalDialogCaptionButtonUnsort(string modalDialogCaptionButtonUnsort)
        {
            _component.ModalDialogCaptionButtonUnsort = modalDialogCaptionButtonUnsort;
            return this as TOut;
        }

        public TOut ModalDialogWidth(string modalDialogWidth)
        {
            _component.ModalDialogWidth = modalDialogWidth;
            return this as TOut;
        }

        public TOut ModalDialogHeight(string modalDialogHeight)
        {
            _component.ModalDialogHeight = modalDialogHeight;
            return this as TOut;
        }

        /// <summary>
        /// An int, unlike the width and height setters, which take CSS strings.
        /// </summary>
        public TOut ModalDialogAnimationDuration(int modalDialogAnimationDuration)
        {
            _component.ModalDialogAnimationDuration = modalDialogAnimationDuration;
            return this as TOut;
        }

        public TOut Persist(bool persist)
        {
            _component.Persist = persist;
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
