using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Infragistics.Web.Mvc.Framework;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Wrapper class around <see cref="RatingModel"/> class for providing better readability while used inside ASPX views
    /// </summary> 
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Is intended.")]
    public class RatingWrapper : LocalizationBaseWrapper<RatingModel, RatingWrapper>
    {
        /// <summary>
        /// Kept only to pass to the renderer, which uses it to generate an ID when neither ID nor
        /// InputName is set.
        /// </summary>
        private HtmlHelper _helper;

        /// <summary>
        /// Initializes a new instance of the <see cref="RatingWrapper"/> class.
        /// </summary>
        /// <param name="helper">The helper object</param>
        public RatingWrapper(HtmlHelper helper)
        {
            _helper = helper;
            // Each wrapper starts from its own new model.
            Model = new RatingModel();
        }

        /// <summary>
        /// The ID HTML attribute for the control's host element. 
        /// If the control is initialized on an existing HTML element then this property 
        /// will contain the ID of that element. The default ID if not set by the user is "rating".
        /// </summary> 
        /// <param name="id">The control ID</param>
        /// <returns>The wrapper itself</returns>
        public RatingWrapper ID(string id)
        {
            // When InputName is also set, InputName becomes the element ID only if it ends with
            // this ID after a character that is not a letter or digit. Otherwise this ID is used.
            Model.ID = id;
            return this;
        }

        /// <summary>
        /// The HTML name attribute to be used for the hidden field containing 
        /// the value (e.g. for posting the value to the server). 
        /// The default value is "rating"
        /// </summary>
        /// <param name="inputName">The name attribute</param>
        /// <returns>The wrapper itself</returns>
        public RatingWrapper InputName(string inputName)
        {
            // Also names the hidden input. When empty, the renderer fills it from ID or from a
            // generated value.
            Model.InputName = inputName;
            return this;
        }

        /// <summary>
        /// Defines different HTML attributes to be added on the control's host element.
        /// </summary>
        /// <param name="htmlAttributes">The attributes to be added</param>
        /// <returns>The wrapper itself</returns>
        public RatingWrapper HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            // An "id" key here has no effect on the host div, because the div's own id is merged
            // first.
            Model.HtmlAttributes = htmlAttributes;
            return this;
        }

        /// <summary>
        /// The value initial value (related only to the editor required 
        /// properties).
        /// </summary>
        /// <param name="value">The initial value</param>
        /// <returns>The wrapper itself</returns>
        public RatingWrapper Value(double? value)
        {
            Model.Value = value;
            return this;
        }

        /// <summary>
        /// Defines the fixed number of vote items for this control.
        /// </summary>
        /// <param name="voteCount">The vote item count</param>
        /// <returns>The wrapper itself</returns>
        public RatingWrapper VoteCount(int? voteCount)
        {
            Model.VoteCount = voteCount;
            return this;
        }

        /// <summary>
        /// Gets or sets whether the control is vertical or horizontal.
        /// </summary>
        /// <param name="vertical">Determines whether the orientation is vertical</param>
        /// <returns>The wrapper itself</returns>
        public RatingWrapper Vertical(bool? vertical)
        {
            Model.Vertical = vertical;
            return this;
        }

        /// <summary>
        /// Specifies precision of the control value.
        /// </summary>
        /// <param name="precision">The precision to be used</param>
        /// <returns>The wrapper itself</returns>
        public RatingWrapper Precision(RatingPrecision? precision)
        {
            Model.Precision = precision;
            return this;
        }

        /// <summary>
        /// Disables the control for interactions.
        /// </summary>
        /// <param name="disabled">Determines whether the widget should be disabled</param>
        /// <returns>The wrapper itself</returns>
        public RatingWrapper Disabled(bool? disabled)
        {
            Model.Disabled = disabled;
            return this;
        }

        /// <summary>
        /// Gets or sets whether the control swaps direction. When set to true the 
        /// control grows from right to left or from bottom to top. The default is 
        /// false.
        /// </summary>
        /// <param name="swapDirection">Determines whether the widget should swap direction</param>
        /// <returns>The wrapper itself</returns>
        public RatingWrapper SwapDirection(bool? swapDirection)
        {
            Model.SwapDirection = swapDirection;
            return this;
        }

        /// <summary>
        /// Gets or sets whether the control is focusable and 
        /// thus able to accept and handle keyboard input.
        /// </summary>
        /// <param name="focusable">Determines whether the widget should focusable</param>
        /// <returns>The wrapper itself</returns>
        public RatingWrapper Focusable(bool? focusable)
        {
            Model.Focusable = focusable;
            return this;
        }

        /// <summary>
        /// Gets / Sets the width of each individual vote item. The 
        /// vote item is suitable for images (so that any image could be used) 
        /// but not limited to images only.
        /// </summary>
        /// <param name="voteItemWidth">The vote item width</param>
        /// <returns>The wrapper itself</returns>
        public RatingWrapper VoteItemWidth(int? voteItemWidth)
        {
            Model.VoteItemWidth = voteItemWidth;
            return this;
        }

        /// <summary>
        /// Gets / Sets the height of the individual vote item. The vote item 
        /// is suitable for images (so that any image could be used) but not 
        /// limited to images only.
        /// </summary>
        /// <param name="voteItemHeight">The vote item height</param>
        /// <returns>The wrapper itself</returns>
        public RatingWrapper VoteItemHeight(int? voteItemHeight)
        {
            Model.VoteItemHeight = voteItemHeight;
            return this;
        }

        /// <summary>
        /// This option allows the client to define the format of the value 
        /// to be sent back to  the server as percents or as integers. When 
        /// set to true percents are sent. When set to false integers are 
        /// sent (this is the default).
        /// </summary>
        /// <param name="valueAsPercent">Determines whether the value as percent should be used</param>
        /// <returns>The wrapper itself</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "Is intended.")]
        public RatingWrapper ValueAsPercent(bool? valueAsPercent)
        {
            Model.ValueAsPercent = valueAsPercent;
            return this;
        }

        /// <summary>
        /// Defines a custom rounding of the value when vote items are defined 
        /// with values for half, quarter or none-stacked vote items.
        /// </summary>
        /// <param name="roundedDecimalPlaces">The decimal places to be used</param>
        /// <returns>The wrapper itself</returns>
        public RatingWrapper RoundedDecimalPlaces(int? roundedDecimalPlaces)
        {
            Model.RoundedDecimalPlaces = roundedDecimalPlaces;
            return this;
        }

        /// <summary>
        /// (Internal) Reserved for future theming purposes. The value 
        /// is planned to be used for identifying desired theming 
        /// engine that handles annotating the control markup with the 
        /// required attributes to be visually configured via packaged 
        /// CSS files. DO NOT change the property value unless you’re 
        /// absolutely sure of what you’re doing.
        /// </summary>
        /// <param name="theme">The desired theme</param>
        /// <returns>The wrapper itself</returns>
        public RatingWrapper Theme(string theme)
        {
            Model.Theme = theme;
            return this;
        }

        /// <summary>
        /// Defines a special case of precision when a predefined element has a 
        /// value of 0. When the number 0 is reached it is not possible to fit 
        /// into 100% with the given available precision this option allows to 
        /// distribute it in a different way.
        /// </summary>
        /// <param name="partOfZeroVote">The value to be used</param>
        /// <returns>The wrapper itself</returns>
        public RatingWrapper PrecisionZeroVote(double partOfZeroVote)
        {
            // Unlike the other setters, this takes a plain double, so it cannot reset the option
            // to null.
            Model.PrecisionZeroVote = partOfZeroVote;
            return this;
        }

        /// <summary>
        /// Defines vote csses for the control.
        /// </summary>
        /// <param name="builderAction">The action that is executed for appending single CSS</param>
        /// <returns> The wrapper itself</returns>
        public RatingWrapper CssVotes(Action<RatingVoteCSSBuilder> builderAction)
        {
            // Clearing first makes a repeated call replace the earlier votes instead of adding to
            // them.
            this.Model.CssVotes.Clear();
            
            RatingVoteCSSBuilder builder = new RatingVoteCSSBuilder(this.Model.CssVotes);
            // builderAction must not be null. Each AddVoteCSS call appends to the list returned by
            // the CssVotes getter.
            builderAction(builder);
            return this;
        }

        /// <summary>
        /// Defines a validator options object allowing to set any other validator option 
        /// configurable via <see cref="RatingModel"/>
        /// </summary>
        /// <param name="wrapperAction">The action used for configuring the <see cref="EditorValidatorOptions"/> object.</param>
        /// <returns> The wrapper itself</returns>
        public RatingWrapper ValidatorOptions(Action<EditorValidatorOptionsWrapper> wrapperAction)
        {
            // A null action removes the validator options. Otherwise the action edits the object
            // the model currently returns.
            if (wrapperAction == null)
            {
                Model.ValidatorOptions = null;
            }
            else
            {
                var validatorWrapper = new EditorValidatorOptionsWrapper(Model.ValidatorOptions);
                wrapperAction(validatorWrapper);
            }

            return this;
        }

        /// <summary>
        /// Defines client event(s) to be attached to the widget.
        /// </summary>
        /// <param name="events">The events</param>
        /// <returns>The wrapper itself</returns>
	    public RatingWrapper ClientEvents(Dictionary<string, string> events)
        {
            // Assigns the dictionary as given, replacing the model's previous value.
            Model.ClientEvents = events;
            return this;
        }

        /// <summary>
        /// Defines client event to be attached to the widget.
        /// </summary>
        /// <param name="eventName">The event name</param>
        /// <param name="jsFunction">The js function to attach</param>
        /// <returns>The wrapper itself</returns>
        public RatingWrapper AddClientEvent(string eventName, string jsFunction)
        {
            Model.AddClientEvent(eventName, jsFunction);
            return this;
        }

        /// <summary>
        /// Renders the HTML and javascript code.
        /// </summary>
        /// <returns>A string with HTML-encoded control</returns>
        public MvcHtmlString Render()
        {
            // Rendering changes the model: InputName is filled in when empty and the decimal
            // separator is refreshed. A second Render therefore reuses the name chosen by the
            // first.
            return MvcHtmlString.Create(new RatingRenderer(_helper, Model).Render());
        }
    }
}
