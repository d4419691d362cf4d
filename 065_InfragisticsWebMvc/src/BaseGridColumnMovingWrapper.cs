using System;
using System.Collections.Generic;
using System.Linq;

using System.Web.Mvc;
using Infragistics.Web.Mvc.Framework;
using Infragistics.Web.Mvc.Grid.ColumnMoving;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Provides a Wrapper implementation used to build up the configuration of the Column Moving component.
    /// </summary>
    public abstract class BaseGridColumnMovingWrapper<T, TOut> : LocalizationFeatureWrapper<T, TOut>
        where T : GridColumnMoving, new()
        where TOut : BaseGridColumnMovingWrapper<T, TOut>
    {
  
        /// <summary>
        /// Set up the locale of the Column Moving component.
        /// </summary>
        /// <param name="builder"></param>
        /// <returns></returns>
        public TOut Locale(Action<ColumnMovingLocaleBuilder<ColumnMovingLocale>> builder)
        {
            // A new locale builder per call; the previous column moving locale is replaced, not
            // merged.
            ColumnMovingLocaleBuilder<ColumnMovingLocale> localeBuilder = new ColumnMovingLocaleBuilder<ColumnMovingLocale>();
            builder(localeBuilder);

            this.ColumnMoving.Locale = localeBuilder.Locale;

            // The cast gives back the concrete wrapper type so chaining keeps its derived methods;
            // TOut is constrained to derive from this class, so it yields this rather than null in
            // normal use.
            return this as TOut;
        }


        /// <summary>
        /// Provides column-specific moving settings.
        /// </summary>
        /// <param name="builder"></param>
        /// <returns></returns>
        public TOut ColumnSettings(Action<ColumnMovingSettingBuilder<ColumnMovingSetting>> builder)
        {
            // Settings from an earlier ColumnSettings call are dropped; all column settings belong
            // in one call.
            ColumnMovingSettingBuilder<ColumnMovingSetting> columnMovingSettingBuilder = new ColumnMovingSettingBuilder<ColumnMovingSetting>();
            builder(columnMovingSettingBuilder);

            this.ColumnMoving.ColumnSettings = columnMovingSettingBuilder.Settings;

            return this as TOut;
        }

        /// <summary>
        /// Defines the Mode used for moving chidlren (either Group, Panel or Tab)
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public TOut Mode(MovingMode? mode)
        {
            // Null is stored as given, which leaves the mode unset in the model.
            this.ColumnMoving.Mode = mode;
            return this as TOut;
        }

        /// <summary>
        /// Defines the type of moving
        /// </summary>
        /// <param name="type">MovingType.SingleColumn to specify that only one column can be moved at one time
        /// MovingType.Contextual to specify that columns can be moved to arbitrary target area</param>
        /// <returns></returns>
        public TOut MoveType(MovingType? type)
        {
            // Null clears the setting in the same way as for Mode.
            this.ColumnMoving.MoveType = type;
            return this as TOut;
        }

        /// <summary>
        /// Specifies if a column menu item should be added allowing end users to bring up Column Moving Dialog
        /// </summary>
        /// <param name="addDropdown"></param>
        /// <returns></returns>
        public TOut AddMovingDropdown(bool? addDropdown)
        {
            // A nullable flag, so null means unset rather than false.
            this.ColumnMoving.AddMovingDropdown = addDropdown;
            return this as TOut;
        }

        /// <summary>
        /// Specifies the width of the Column Moving dialog
        /// </summary>
        /// <param name="dialogWidth"></param>
        /// <returns></returns>
        public TOut MovingDialogWidth(string dialogWidth)
        {
            // Stored as a string, so units such as px or a percent can be passed through
            // unchanged.
            this.ColumnMoving.MovingDialogWidth = dialogWidth;
            return this as TOut;
        }

        /// <summary>
        /// Specifies the height of the Column Moving dialog
        /// </summary>
        /// <param name="dialogHeight"></param>
        /// <returns></returns>
        public TOut MovingDialogHeight(string dialogHeight)
        {
            this.ColumnMoving.MovingDialogHeight = dialogHeight;
            return this as TOut;
        }

        /// <summary>
        /// Specifies the animation duration of the Column Moving dialog (in miliseconds)
        /// </summary>
        /// <param name="animationDuration"></param>
        /// <returns></returns>
        public TOut MovingDialogAnimationDuration(int? animationDuration)
        {
            // The value is in milliseconds and stored as given; no range check is made here.
            this.ColumnMoving.MovingDialogAnimationDuration = animationDuration;
            return this as TOut;
        }

        /// <summary>
        /// Specifies the moving acceptance tolerance which defines area around the drop target where the drop is acceptable
        /// </summary>
        /// <param name="tolerance"></param>
        /// <returns></returns>
        public TOut MovingAcceptanceTolerance(int? tolerance)
        {
            // Stored as given with no range check.
            this.ColumnMoving.MovingAcceptanceTolerance = tolerance;
            return this as TOut;
        }

        /// <summary>
        /// Specifies the area around Column Moving dialog where scrolling occurs when column is dragged.
        /// </summary>
        /// <param name="tolerance"></param>
        /// <returns></returns>
        public TOut MovingScrollTolerance(int? tolerance)
        {
            // Stored as given with no range check, same as the acceptance tolerance.
            this.ColumnMoving.MovingScrollTolerance = tolerance;
            return this as TOut;
        }

        /// <summary>
        /// Specifies the multiplier for the scroll speed
        /// </summary>
        /// <param name="multiplier"></param>
        /// <returns></returns>
        public TOut ScrollSpeedMultiplier(double? multiplier)
        {
            // A nullable double stored as given; null leaves it unset.
            this.ColumnMoving.ScrollSpeedMultiplier = multiplier;
            return this as TOut;
        }

        /// <summary>
        /// Specifies how much to scroll in pixels each time scrolling occurs
        /// </summary>
        /// <param name="delta"></param>
        /// <returns></returns>
        public TOut ScrollDelta(int? delta)
        {
            this.ColumnMoving.ScrollDelta = delta;
            return this as TOut;
        }

        /// <summary>
        /// Specifies if the contents in the header area should be hidden when a column is being dragged
        /// </summary>
        /// <param name="hide"></param>
        /// <returns></returns>
        public TOut HideHeaderContentsDuringDrag(bool? hide)
        {
            // Null leaves the option unset rather than false.
            this.ColumnMoving.HideHeaderContentsDuringDrag = hide;
            return this as TOut;
        }

        /// <summary>
        /// Specifies the drag helper opacity while the element is being dragged
        /// </summary>
        /// <param name="opacity"></param>
        /// <returns></returns>
        public TOut DragHelperOpacity(double? opacity)
        {
            // Stored with no clamping, so values outside 0 to 1 go through unchanged.
            this.ColumnMoving.DragHelperOpacity = opacity;
            return this as TOut;
        }

        /// <summary>
        /// Specifies the markup to be added to Column Moving dialog to delineate the drop target location
        /// </summary>
        /// <param name="dropTooltipMarkup"></param>
        /// <returns></returns>
        public TOut MovingDialogDropTooltipMarkup(string dropTooltipMarkup)
        {
            this.ColumnMoving.MovingDialogDropTooltipMarkup = dropTooltipMarkup;
            return this as TOut;
        }

        /// <summary>
        /// Specifies the restriction option for moving of the Column Moving dialog's container inside document.
        /// </summary>
        /// <param name="columnMovingDialogContainment"></param>
        /// <returns></returns>
        public TOut ColumnMovingDialogContainment(string columnMovingDialogContainment)
        {
            this.ColumnMoving.ColumnMovingDialogContainment = columnMovingDialogContainment;
            return this as TOut;
        }

        /// <summary>
        /// Sets the client events.
        /// </summary>
        /// <param name="clientEvents">Dictionary of client events that will be set.</param>
        /// <returns></returns>
        public TOut ClientEvents(Dictionary<string, string> clientEvents)
        {
            // Replaces the whole event dictionary, so handlers added earlier with AddClientEvent
            // are lost if this is called afterwards.
            this.ColumnMoving.ClientEvents = clientEvents;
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
            // Adds to the current event set instead of replacing it; call it after ClientEvents,
            // not before.
            this.ColumnMoving.AddClientEvent(eventName, eventHandler);
            return this as TOut;
        }

        /// <summary>
        /// Specifies the id of the GroupMover or PanelMover
        /// </summary>
        /// <param name="dialogWidget"></param>
        /// <returns></returns>
        public TOut DialogWidget(string dialogWidget)
        {
            // Stored as the id string given, with no check here that such an element exists.
            this.ColumnMoving.DialogWidget = dialogWidget;
            return this as TOut;
        }

        /// <summary>
        /// Specifies if the GroupMover or PanelMover should inherit property values from its parent (i.e. current grid)
        /// </summary>
        /// <param name="inherit"></param>
        /// <returns></returns>
        public TOut Inherit(bool? inherit)
        {
            this.ColumnMoving.Inherit = inherit;
            return this as TOut;
        }

        /// <summary>
        /// Gets the featute Model object.
        /// </summary>
        public T ColumnMoving
        {
            // The model object inherited from the feature wrapper base; every setter above writes
            // into it.
            get { return this.Feature; }
        }

    }
}
