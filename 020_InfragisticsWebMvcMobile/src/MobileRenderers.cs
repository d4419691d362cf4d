#region Using directives

using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

#endregion // Using directives

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// A class representing a rendering engine for the web MVC Button
    /// </summary>
    public class ButtonWrapper
    {
        #region Members and Constructor

        /// <summary>
        /// May be null: CheckBoxModelsBuilder creates wrappers with no helper, and such a wrapper
        /// must not call Render.
        /// </summary>
        private HtmlHelper _helper; // cache of the HtmlHelper for the current HttpContext
        
        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        /// <value>The model.</value>
        public ButtonModel Model { get; set; }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ButtonWrapper"/> class.
        /// </summary>
        /// <param name="helper">Helps with the rendering.</param>
        public ButtonWrapper(HtmlHelper helper)
        {
            _helper = helper;
            // Each wrapper owns a fresh model; the chained calls below write into it and Render
            // passes it to the renderer as is.
            this.Model = new ButtonModel();
        }
        
        #endregion // Members and Constructor

        #region Methods

        #region Public

        #region ID

        /// <summary>
        /// An id associated with the client-side button widget.
        /// </summary>
        /// <param name="id">The id text for the component.</param>
        /// <returns>The wrapper after the id has been assigned.</returns>
        public ButtonWrapper ID(string id)
        {
            this.Model.ID = id;
            return this;
        }

        #endregion // ID

        #region Theme
        /// <summary>
        /// Gets or sets a theme swatch to apply to the button. 
        /// </summary>
        /// <param name="theme">The theme of the component.</param>
        /// <returns>The wrapper after the theme has been assigned.</returns>
        public ButtonWrapper Theme(string theme)
        {
            this.Model.Theme = theme;
            return this;
        }
            
        #endregion // Theme

        #region Icon

        /// <summary>
        /// 	Gets or sets a named icon to apply to the button. 
        /// </summary>
        /// <param name="icon">The icon to render with the component.</param>
        /// <returns>The wrapper after the icon has been assigned.</returns>
        public ButtonWrapper Icon(string icon)
        {
            this.Model.Icon = icon;
            return this;
        }
             
        #endregion // Icon

        #region IconPosition

        /// <summary>
        /// 	Gets or sets the position of the icon relative to the text in the button.
        /// </summary>
        /// <param name="iconPostion">The icon position of the component.</param>
        /// <returns>The wrapper after the icon position has been assigned.</returns>
        public ButtonWrapper IconPosition(string iconPostion)
        {
            // Passed through unchecked; the renderer turns it into a ui-btn-icon-<value> class
            // only for non-submit buttons that have text.
            this.Model.IconPosition = iconPostion;
            return this;
        }
             
        #endregion // IconPosition

        #region Inline

        /// <summary>
        /// 	Gets or sets a Boolean value indicating whether the button should be displayed inline in its parent container. 
        /// </summary>
        /// <param name="inline">Indicates whether the panel will be displayed inline in its parent or not.</param>
        /// <returns>The wrapper after the inline setting has been assigned.</returns>
        public ButtonWrapper Inline(bool? inline)
        {
            this.Model.Inline = inline;
            return this;
        }
             
        #endregion // Inline

        #region Corners

        /// <summary>
        /// 	Gets or sets the corners setting on the button.
        /// </summary>
        /// <param name="corners">The corner of the component.</param>
        /// <returns>The wrapper after the corner has been assigned.</returns>
        public ButtonWrapper Corners(bool? corners)
        {
            this.Model.Corners = corners;
            return this;
        }
             
        #endregion // Corners

        #region Shadow

        /// <summary>
        /// 	Gets or sets the shadow setting on the button.
        /// </summary>
        /// <param name="shadow">The shadow of the component.</param>
        /// <returns>The wrapper after the shadow has been assigned.</returns>
        public ButtonWrapper Shadow(bool? shadow)
        {
            this.Model.Shadow = shadow;
            return this;
        }
             
        #endregion // Shadow

        #region IconShadow

        /// <summary>
        /// 	Gets or sets the shadow setting on the icon.
        /// </summary>
        /// <param name="iconShadow">The icon shadow of the component.</param>
        /// <returns>The wrapper after the icon shadow has been assigned.</returns>
        public ButtonWrapper IconShadow(bool? iconShadow)
        {
            this.Model.IconShadow = iconShadow;
            return this;
        }
             
        #endregion // IconShadow

        #region Mini

        /// <summary>
        /// 	Gets or sets a Boolean value indicating if the control renders on small screens.
        /// </summary>
        /// <param name="mini">The mini setting of the component.</param>
        /// <returns>The wrapper after the mini has been assigned.</returns>
        public ButtonWrapper Mini(bool? mini)
        {
            this.Model.Mini = mini;
            return this;
        }
             
        #endregion // Mini

        #region IsSubmitButton

        /// <summary>
        /// Gets or sets a Boolean value indicating whether the button represents a form submit button.
        /// </summary>
        /// <param name="isSubmitButton">The value indicated whether the button is a submit button or not.</param>
        /// <returns>The wrapper after the submit button has been set.</returns>
        public ButtonWrapper IsSubmitButton(bool isSubmitButton)
        {
            // Switches the rendered element from <button> to <input type='submit'>, which also
            // drops the data-role and the CSS class mapping.
            this.Model.IsSubmitButton = isSubmitButton;
            return this;
        }
             
        #endregion // IsSubmitButton

        #region Text

        /// <summary>
        /// Gets or sets the text in the button.
        /// </summary>
        /// <param name="text">The text for the button.</param>
        /// <returns>The wrapper after the text has been applied.</returns>
        public ButtonWrapper Text(string text)
        {
            this.Model.Text = text;
            return this;
        }
             
        #endregion // Text

        #region UseNative

        /// <summary>
        /// Gets or sets a value indicating whether browser native controls should be used instead of the mobile controls.
        /// </summary>
        /// <param name="useNative">The native setting of the component.</param>
        /// <returns>The wrapper after the native setting has been assigned.</returns>
        public ButtonWrapper UseNative(bool useNative)
        {
            this.Model.UseNative = useNative;
            return this;
        }
             
        #endregion // UseNative

        #region HtmlAttributes

        /// <summary>
        /// An object that contains the key/value collection of the specified html attributes.
        /// </summary>
        /// <param name="htmlAttributes">Attributes to attach to the root HTML element when the widget is inintialized.</param>
        /// <returns>The wrapper after the attributes has been assigned.</returns>
        public ButtonWrapper HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            // The dictionary is stored, not copied, so later changes by the caller show up at
            // render time; these attributes are merged after the model's own options.
            this.Model.HtmlAttributes = htmlAttributes;
            return this;
        }
        #endregion // HtmlAttributes

        #region Defaults

        /// <summary>
        /// Gets or sets a value indicating whether default will be applied to model.
        /// </summary>
        /// <param name="defaults">if set to <c>true</c> apply defaults to model.</param>
        /// <returns>MobileWidgetBase instance.</returns>
        public ButtonWrapper Defaults(bool? defaults)
        {
            this.Model.Defaults = defaults;
            return this;
        }

        #endregion // Defaults

        #region Render
        /// <summary>
        /// Generates the markup for the initialization of a web mvc Button.
        /// </summary>
        /// <returns>A string containing the markup.</returns>
        public MvcHtmlString Render()
        {
            // A new renderer is made on each call, so Render can be called repeatedly; it
            // generates an ID on the first call only if none was set.
            return MvcHtmlString.Create(new ButtonRenderer(_helper, this.Model).Render());
        }
        #endregion // Render

        #endregion // Methods

        #endregion // Public
    }

    /// <summary>
    /// A class representing a rendering engine for the web MVC CheckBox
    /// </summary>
    public class CheckBoxWrapper
    {
        #region Members and Constructor

        /// <summary>
        /// Null for checkboxes created through CheckBoxModelsBuilder; their group renderer supplies
        /// its own helper instead.
        /// </summary>
        private HtmlHelper _helper; // cache of the HtmlHelper for the current HttpContext
        
        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        /// <value>The model.</value>
        public CheckBoxModel Model { get; set; }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckBoxWrapper"/> class.
        /// </summary>
        /// <param name="helper">Helps with the rendering.</param>
        public CheckBoxWrapper(HtmlHelper helper)
        {
            _helper = helper;
            this.Model = new CheckBoxModel();
        }
        
        #endregion // Members and Constructor

        #region Methods

        #region Public

        #region ID

        /// <summary>
        /// An id associated with the client-side checkBox widget.
        /// </summary>
        /// <param name="id">The id text for the component.</param>
        /// <returns>The wrapper after the id has been assigned.</returns>
        public CheckBoxWrapper ID(string id)
        {
            this.Model.ID = id;
            return this;
        }

        #endregion // ID

        #region Theme

        /// <summary>
        /// Gets or sets a theme swatch to apply to the checkbox.
        /// </summary>
        /// <param name="theme">The theme value for the widget</param>
        /// <returns>The wrapper after the theme has been assigned.</returns>
        public CheckBoxWrapper Theme(string theme)
        {
            this.Model.Theme = theme;
            return this;
        }
            
        #endregion // Theme

        #region Mini

        /// <summary>
        /// Gets or sets a Boolean value indicating if the control renders on small screens.
        /// </summary>
        /// <param name="mini">The mini value for the widget</param>
        /// <returns>The wrapper after the mini has been assigned.</returns>
        public CheckBoxWrapper Mini(bool? mini)
        {
            this.Model.Mini = mini;
            return this;
        }
            
        #endregion // Mini

        #region UseNative

        /// <summary>
        /// Gets or sets a value indicating whether browser native controls should be used instead of the mobile controls.
        /// </summary>
        /// <param name="useNative">The useNative flag for the widget</param>
        /// <returns>The wrapper after the useNative has been assigned.</returns>
        public CheckBoxWrapper UseNative(bool useNative)
        {
            this.Model.UseNative = useNative;
            return this;
        }
            
        #endregion // UseNative

        #region Text

        /// <summary>
        /// Gets or sets the text of the checkbox.
        /// </summary>
        /// <param name="text">The text for the checkboox</param>
        /// <returns>The wrapper after the text has been applied.</returns>
        public CheckBoxWrapper Text(string text)
        {
            this.Model.Text = text;
            return this;
        }
            
        #endregion // Text

        #region Checked

        /// <summary>
        /// Gets or sets a Boolean value inidicating whether the checkbox is checked.
        /// </summary>
        /// <param name="checkedVal">Boolean value indicating checked or unchecked state</param>
        /// <returns>The wrapper after the checkbox value has been applied.</returns>
        public CheckBoxWrapper Checked(bool checkedVal)
        {
            // Stores an explicit true or false; a later CheckedIDs assignment on the owning group
            // clears it back to null.
            this.Model.Checked = checkedVal;
            return this;
        }
            
        #endregion // Checked

        #region HtmlAttributes

        /// <summary>
        /// An object that contains the key/value collection of the specified html attributes.
        /// </summary>
        /// <param name="htmlAttributes">Attributes to attach to the root HTML element when the widget is inintialized.</param>
        /// <returns>The wrapper after the attributes has been assigned.</returns>
        public CheckBoxWrapper HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            this.Model.HtmlAttributes = htmlAttributes;
            return this;
        }
        #endregion // HtmlAttributes

        #region Defaults

        /// <summary>
        /// Gets or sets a value indicating whether default will be applied to model.
        /// </summary>
        /// <param name="defaults">true if default are to be applied to the model; false otherwise</param>
        /// <returns>MobileWidgetBase instance.</returns>
        public CheckBoxWrapper Defaults(bool? defaults)
        {
            this.Model.Defaults = defaults;
            return this;
        }

        #endregion // Defaults

        #region Render
        /// <summary>
        /// Generates the markup for the initialization of a web mvc MobileCheckBox.
        /// </summary>
        /// <returns>A string containing the markup.</returns>
        public MvcHtmlString Render()
        {
            return MvcHtmlString.Create(new CheckBoxRenderer(_helper, this.Model).Render());
        }
        #endregion // Render

        #endregion // Methods
        #endregion // Public
    }

    /// <summary>
    /// A class representing a rendering engine for the web MVC CheckBoxGroup
    /// </summary>
    public class CheckBoxGroupWrapper
    {
        #region Members and Constructor

        private HtmlHelper _helper; // cache of the HtmlHelper for the current HttpContext
        
        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        /// <value>The model.</value>
        public CheckBoxGroupModel Model { get; set; }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckBoxGroupWrapper"/> class.
        /// </summary>
        /// <param name="helper">Helps with the rendering.</param>
        public CheckBoxGroupWrapper(HtmlHelper helper)
        {
            // The group wrapper must get a real helper, because the group renderer passes its
            // helper to every child checkbox renderer.
            _helper = helper;
            this.Model = new CheckBoxGroupModel();
        }
        
        #endregion // Members and Constructor

        #region Methods

        #region Public

        #region Items

        /// <summary>
        /// Sets the checkbox items of the group.
        /// </summary>
        /// <param name="itemsBuilder">Item to be assigned to the group</param>
        /// <returns>The wrapper after items is assigned.</returns>
        public CheckBoxGroupWrapper Items(Action<CheckBoxModelsBuilder> itemsBuilder)
        {
            // Each call builds a new list and replaces the group's items, so calling Items twice
            // keeps only the second set.
            CheckBoxModelsBuilder builder = new CheckBoxModelsBuilder();
            // The callback runs at once; items added to the builder after Items returns are not
            // seen by the group.
            itemsBuilder(builder);
            this.Model.Items = builder.GroupItems;
            return this;
        }
            
        #endregion // Items

        #region ID

        /// <summary>
        /// An id associated with the client-side checkBox group widget.
        /// </summary>
        /// <param name="id">The id text for the component.</param>
        /// <returns>The wrapper after the id has been assigned.</returns>
        public CheckBoxGroupWrapper ID(string id)
        {
            this.Model.ID = id;
            return this;
        }

        #endregion // ID

        #region Theme

        /// <summary>
        /// Gets or sets a theme swatch to apply to the checkbox group.
        /// </summary>
        /// <param name="theme">The theme value for the widget</param>
        /// <returns>The wrapper after the theme has been assigned.</returns>
        public CheckBoxGroupWrapper Theme(string theme)
        {
            this.Model.Theme = theme;
            return this;
        }
            
        #endregion // Theme

        #region Mini

        /// <summary>
        /// Gets or sets a Boolean value indicating if the control renders on small screens.
        /// </summary>
        /// <param name="mini">The mini value for the widget</param>
        /// <returns>The wrapper after the mini has been assigned.</returns>
        public CheckBoxGroupWrapper Mini(bool? mini)
        {
            this.Model.Mini = mini;
            return this;
        }
            
        #endregion // Mini

        #region Horizontal

        /// <summary>
        /// Specifies if the checkboxes are in a horizontal or vertical position.
        /// </summary>
        /// <param name="horizontal">The horizontal value for the widget.</param>
        /// <returns>The wrapper after the horizontal has been assigned.</returns>
        public CheckBoxGroupWrapper Horizontal(bool horizontal)
        {
            // False removes the "type" option outright instead of storing another value, so a
            // vertical group emits no type attribute.
            this.Model.Horizontal = horizontal;
            return this;
        }
            
        #endregion // Horizontal
        

        #region Text

        /// <summary>
        /// Gets or sets the text of the checkbox group.
        /// </summary>
        /// <param name="text">The text of the checkboox group</param>
        /// <returns>The wrapper after the text has been applied.</returns>
        public CheckBoxGroupWrapper Text(string text)
        {
            this.Model.Text = text;
            return this;
        }
            
        #endregion // Text

        #region Defaults

        /// <summary>
        /// Gets or sets a value indicating whether default will be applied to model.
        /// </summary>
        /// <param name="defaults">true if default are to be applied to the model; false otherwise</param>
        /// <returns>MobileWidgetBase instance.</returns>
        public CheckBoxGroupWrapper Defaults(bool? defaults)
        {
            this.Model.Defaults = defaults;
            return this;
        }

        #endregion // Defaults

        #region Render
        /// <summary>
        /// Generates the markup for the initialization of a web mvc MobileCheckBox.
        /// </summary>
        /// <returns>A string containing the markup.</returns>
        public MvcHtmlString Render()
        {
            return MvcHtmlString.Create(new CheckBoxGroupRenderer(_helper, this.Model).Render());
        }
        #endregion // Render

        #endregion // Methods
        #endregion // Public
    }
}
