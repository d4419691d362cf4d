using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Web.Mvc.Framework;
using Infragistics.Web.Mvc.Grid.Filtering;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Provides a Wrapper implementation used to build up the configuration of the Filtering component.
    /// </summary>
    public abstract class BaseGridFilteringWrapper<T, TOut> : LocalizationFeatureWrapper<T, TOut>
        where T : GridFiltering, new()
        where TOut : BaseGridFilteringWrapper<T, TOut>
    {

        /// <summary>
        /// The feature model
        /// </summary>
        public T Filtering
        {
            // The inherited feature model; every setter in this class writes into it.
            get { return this.Feature; }
        }


        /// <summary>
        /// Provides column-specific settings
        /// </summary>
        /// <param name="builder"></param>
        /// <returns></returns>
        public TOut ColumnSettings(Action<ColumnFilteringSettingBuilder<ColumnFilteringSetting>> builder)
        {
            // A new builder per call; column filter settings from an earlier call are replaced.
            ColumnFilteringSettingBuilder<ColumnFilteringSetting> columnFilteringSettingBuilder = new ColumnFilteringSettingBuilder<ColumnFilteringSetting>();
            builder(columnFilteringSettingBuilder);

            this.Filtering.ColumnSettings = columnFilteringSettingBuilder.Settings;

            return this as TOut;
        }

        /// <summary>
        /// Set up the locale of the Filtering component.
        /// </summary>
        /// <param name="builder"></param>
        /// <returns></returns>
        public TOut Locale(Action<ColumnFilteringLocaleBuilder<FilteringLocale>> builder)
        {
            // Replaces any filtering locale set by an earlier call.
            ColumnFilteringLocaleBuilder<FilteringLocale> localeBuilder = new ColumnFilteringLocaleBuilder<FilteringLocale>();
            builder(localeBuilder);

            this.Filtering.Locale = localeBuilder.Locale;

            return this as TOut;
        }

        /// <summary>
        /// Specifies name of url parameter by which filter expressions can be retrieved.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public TOut FilterExprUrlKey(string key)
        {
            this.Filtering.FilterExprUrlKey = key;
            return this as TOut;
        }

        /// <summary>
        /// Indicates whether filtering should be case sensitive.
        /// </summary>
        /// <param name="caseSensitive"></param>
        /// <returns></returns>
        public TOut CaseSensitive(bool caseSensitive)
        {
            this.Filtering.CaseSensitive = caseSensitive;
            return this as TOut;
        }

        /// <summary>
        /// Animation type for the filter drop-down.
        /// </summary>
        /// <param name="filterDropDownAnimations"></param>
        /// <returns></returns>
        public TOut FilterDropDownAnimations(AnimationType filterDropDownAnimations)
        {
            this.Filtering.FilterDropDownAnimations = filterDropDownAnimations;
            return this as TOut;
        }

        /// <summary>
        /// Animation duration for the filter drop-down.
        /// </summary>
        /// <param name="duration"></param>
        /// <returns></returns>
        public TOut FilterDropDownAnimationDuration(int duration)
        {
            // Stored as given with no range check.
            this.Filtering.FilterDropDownAnimationDuration = duration;
            return this as TOut;
        }

        /// <summary>
        /// Width of the filter drop-down.
        /// </summary>
        /// <param name="width"></param>
        /// <returns></returns>
        public TOut FilterDropDownWidth(string width)
        {
            this.Filtering.FilterDropDownWidth = width;
            return this as TOut;
        }

        /// <summary>
        /// Height of the filter drop-down.
        /// </summary>
        /// <param name="height"></param>
        /// <returns></returns>
        public TOut FilterDropDownHeight(string height)
        {
            this.Filtering.FilterDropDownHeight = height;
            return this as TOut;
        }

        /// <summary>
        /// Indicates whether icons should be shown next to items in filter drop-downs.
        /// </summary>
        /// <param name="filterDropDownItemIcons"></param>
        /// <returns></returns>
        public TOut FilterDropDownItemIcons(bool filterDropDownItemIcons)
        {
            this.Filtering.FilterDropDownItemIcons = filterDropDownItemIcons;
            return this as TOut;
        }

        /// <summary>
        /// Provides a way to establish default filtering state.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public TOut Type(OpType type)
        {
            this.Filtering.Type = type;
            return this as TOut;
        }
        /// <summary>
        /// If the property is specified, the inherit parameter takes presedence over local settings
        /// providing a quick way to propagate settings defined in parent columns/bands.
        /// </summary>
        /// <param name="inherit"></param>
        /// <returns></returns>
        public TOut Inherit(bool? inherit)
        {
            // Nullable: null leaves the option unset.
            this.Filtering.Inherit = inherit;
            return this as TOut;
        }

        /// <summary>
        /// Filter delay in milliseconds. Default is 200.
        /// </summary>
        /// <param name="delay"></param>
        /// <returns></returns>
        public TOut FilterDelay(int delay)
        {
            // Stored as given; this wrapper applies no default or range check.
            this.Filtering.FilterDelay = delay;
            return this as TOut;
        }

        /// <summary>
        /// Indicates what process should be used for applying filtering options. "simple" will apply filtering configured column filter drop-downs. "advanced" will show advanced option for filtering configuration for each column.
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public TOut Mode(FilterMode mode)
        {
            this.Filtering.Mode = mode;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets the width of the filter dialog.
        /// </summary>
        /// <param name="filterDialogWidth"></param>
        /// <returns></returns>
        public TOut FilterDialogWidth(string filterDialogWidth)
        {
            this.Filtering.FilterDialogWidth = filterDialogWidth;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets the max filter count in the filter dialog.
        /// </summary>
        /// <param name="filterDialogMaxFilterCount"></param>
        /// <returns></returns>
        public TOut FilterDialogMaxFilterCount(string filterDialogMaxFilterCount)
        {
            // A string, not a number, so no numeric check happens here.
            this.Filtering.FilterDialogMaxFilterCount = filterDialogMaxFilterCount;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets the restriction option for moving of the filter dialog.
        /// </summary>
        /// <param name="filterDialogContainment"></param>
        /// <returns></returns>
        public TOut FilterDialogContainment(string filterDialogContainment)
        {
            this.Filtering.FilterDialogContainment = filterDialogContainment;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets the height of the filter dialog.
        /// </summary>
        /// <param name="filterDialogHeight"></param>
        /// <returns></returns>
        public TOut FilterDialogHeight(string filterDialogHeight)
        {
            this.Filtering.FilterDialogHeight = filterDialogHeight;
            return this as TOut;
        }


        /// <summary>
        /// Gets or sets the default container width for the drop-down box of the columns.
        /// </summary>
        /// <param name="filterDialogColumnDropDownDefaultWidth"></param>
        /// <returns></returns>
        public TOut FilterDialogColumnDropDownDefaultWidth(string filterDialogColumnDropDownDefaultWidth)
        {
            this.Filtering.FilterDialogColumnDropDownDefaultWidth = filterDialogColumnDropDownDefaultWidth;
            return this as TOut;
        }


        /// <summary>
        /// Gets or sets the default container width for the drop-down box of the filter.
        /// </summary>
        /// <param name="filterDialogFilterDropDownDefaultWidth"></param>
        /// <returns></returns>
        public TOut FilterDialogFilterDropDownDefaultWidth(string filterDialogFilterDropDownDefaultWidth)
        {
            this.Filtering.FilterDialogFilterDropDownDefaultWidth = filterDialogFilterDropDownDefaultWidth;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets the default width of the input box in the expression area.
        /// </summary>
        /// <param name="filterDialogExprInputDefaultWidth"></param>
        /// <returns></returns>
        public TOut FilterDialogExprInputDefaultWidth(string filterDialogExprInputDefaultWidth)
        {
            this.Filtering.FilterDialogExprInputDefaultWidth = filterDialogExprInputDefaultWidth;
            return this as TOut;
        }


        /// <summary>
        /// Works if filtering alwaysVisible is false and shows icon on filtered column header which when clicked shows filter dialog.
        /// </summary>
        /// <param name="renderFilterButton"></param>
        /// <returns></returns>
        public TOut RenderFilterButton(bool renderFilterButton)
        {
            this.Filtering.RenderFilterButton = renderFilterButton;
            return this as TOut;
        }

        /// <summary>
        /// Indicates the location where the filter button is displayed.
        /// </summary>
        /// <param name="location"></param>
        /// <returns></returns>
        public TOut FilterButtonLocation(Location location)
        {
            // Only stored here; as the RenderFilterButton comment says, it applies when the filter
            // button is shown.
            this.Filtering.FilterButtonLocation = location;
            return this as TOut;
        }


        /// <summary>
        /// Determines whether conditions requiring no expression values are shown.
        /// </summary>
        /// <param name="showEmptyConditions"></param>
        /// <returns></returns>
        public TOut ShowEmptyConditions(bool showEmptyConditions)
        {
            this.Filtering.ShowEmptyConditions = showEmptyConditions;
            return this as TOut;
        }

        /// <summary>
        /// Determines whether conditions requiring null values are shown.
        /// </summary>
        /// <param name="showNullConditions"></param>
        /// <returns></returns>
        public TOut ShowNullConditions(bool showNullConditions)
        {
            this.Filtering.ShowNullConditions = showNullConditions;
            return this as TOut;
        }

        /// <summary>
        /// Indicates whether advanced mode editors are visible.
        /// </summary>
        /// <param name="advancedModeEditorsVisible"></param>
        /// <returns></returns>
        public TOut AdvancedModeEditorsVisible(bool advancedModeEditorsVisible)
        {
            this.Filtering.AdvancedModeEditorsVisible = advancedModeEditorsVisible;
            return this as TOut;
        }


        /// <summary>
        /// Indicates location of header buttons for advanced mode filter dialog.
        /// </summary>
        /// <param name="advancedModeHeaderButtonLocation"></param>
        /// <returns></returns>
        public TOut AdvancedModeHeaderButtonLocation(string advancedModeHeaderButtonLocation)
        {
            this.Filtering.AdvancedModeHeaderButtonLocation = advancedModeHeaderButtonLocation;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets the width of the adds button in the expression area.
        /// </summary>
        /// <param name="filterDialogAddButtonWidth"></param>
        /// <returns></returns>
        public TOut FilterDialogAddButtonWidth(string filterDialogAddButtonWidth)
        {
            this.Filtering.FilterDialogAddButtonWidth = filterDialogAddButtonWidth;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets the template used when setting the expression.
        /// </summary>
        /// <param name="filterDialogAddConditionDropDownTemplate"></param>
        /// <returns></returns>
        public TOut FilterDialogAddConditionDropDownTemplate(string filterDialogAddConditionDropDownTemplate)
        {
            this.Filtering.FilterDialogAddConditionDropDownTemplate = filterDialogAddConditionDropDownTemplate;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets the template used for the add condition drop-down box.
        /// </summary>
        /// <param name="filterDialogAddConditionTemplate"></param>
        /// <returns></returns>
        public TOut FilterDialogAddConditionTemplate(string filterDialogAddConditionTemplate)
        {
            this.Filtering.FilterDialogAddConditionTemplate = filterDialogAddConditionTemplate;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets the template used for setting the FilterCondition.
        /// </summary>
        /// <param name="filterDialogFilterConditionTemplate"></param>
        /// <returns></returns>
        public TOut FilterDialogFilterConditionTemplate(string filterDialogFilterConditionTemplate)
        {
            this.Filtering.FilterDialogFilterConditionTemplate = filterDialogFilterConditionTemplate;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets the template used for setting the filter.
        /// </summary>
        /// <param name="filterDialogFilterTemplate"></param>
        /// <returns></returns>
        public TOut FilterDialogFilterTemplate(string filterDialogFilterTemplate)
        {
            this.Filtering.FilterDialogFilterTemplate = filterDialogFilterTemplate;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets the width of the OK/Cancel buttons in the expression area.
        /// </summary>
        /// <param name="filterDialogOkCancelButtonWidth"></param>
        /// <returns></returns>
        public TOut FilterDialogOkCancelButtonWidth(string filterDialogOkCancelButtonWidth)
        {
            this.Filtering.FilterDialogOkCancelButtonWidth = filterDialogOkCancelButtonWidth;
            return this as TOut;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the filter summary is always visible.
        /// </summary>
        /// <param name="filterSummaryAlwaysVisible"></param>
        /// <returns></returns>
        public TOut FilterSummaryAlwaysVisible(bool filterSummaryAlwaysVisible)
        {
            this.Filtering.FilterSummaryAlwaysVisible = filterSummaryAlwaysVisible;
            return this as TOut;
        }

        /// <summary>
        /// Shows or hides features chooser links for advanced mode.
        /// </summary>
        /// <param name="renderFC"></param>
        /// <returns></returns>
        public TOut RenderFC(bool renderFC)
        {
            this.Filtering.RenderFC = renderFC;
            return this as TOut;
        }


        /// <summary>
        /// Loads filtering configuration from the server at start and saves filtering parameters at the current point, by sending requests to the server.
        /// </summary>
        /// <param name="persist"></param>
        /// <returns></returns>
        public TOut Persist(bool persist)
        {
            // Only the flag is stored; the wrapper sends no requests.
            this.Filtering.Persist = persist;
            return this as TOut;
        }

        /// <summary>
        /// Name of url parameter by which filter logic expression can be retrieved.
        /// </summary>
        /// <param name="filterLogicUrlKey"></param>
        /// <returns></returns>
        public TOut FilterLogicUrlKey(string filterLogicUrlKey)
        {
            this.Filtering.FilterLogicUrlKey = filterLogicUrlKey;
            return this as TOut;
        }

        /// <summary>
        /// The ID of the Filter dialog.
        /// </summary>
        /// <param name="dialogWidget"></param>
        /// <returns></returns>
        public TOut DialogWidget(string dialogWidget)
        {
            this.Filtering.DialogWidget = dialogWidget;
            return this as TOut;
        }

        /// <summary>
        /// Sets the client events.
        /// </summary>
        /// <param name="clientEvents">Gets or sets the collection of client events.
        /// Client events are specified as key value pairs where the key is the name of the
        /// event which will be fired by the grid and the key is he name of the function which
        /// will be invoked when a given event is fired.</param>
        /// <returns></returns>
        public TOut ClientEvents(Dictionary<string, string> clientEvents)
        {
            // Replaces the event dictionary, dropping handlers added earlier with AddClientEvent.
            this.Filtering.ClientEvents = clientEvents;
            return this as TOut;
        }

        /// <summary>
        /// Sets the event handler for a client event
        /// </summary>
        /// <param name="eventName">Name of an event</param>
        /// <param name="eventHandler">Event handler that will be set</param>
        /// <returns></returns>
        public TOut AddClientEvent(string eventName, string eventHandler)
        {
            // Adds to the current events; call it after ClientEvents so the handler is kept.
            this.Filtering.AddClientEvent(eventName, eventHandler);
            return this as TOut;
        }

    }
}
