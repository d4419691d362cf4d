using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Wrapper for building a select menu
    /// </summary>
    public class SelectMenuWrapper
    {
        #region private members


        private HtmlHelper _helper;

        #endregion

        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="helper">The helper to render the widget with</param>
        public SelectMenuWrapper(HtmlHelper helper)
        {
            _helper = helper;
            Model = new SelectMenuModel();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The model of this wrapper
        /// </summary>
        public SelectMenuModel Model { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the items on  the select menu
        /// </summary>
        /// <param name="itemsBuilder">A helper for building selectmenu options</param>
        /// <returns>The wrapper</returns>
        public SelectMenuWrapper Items(Action<SelectMenuItemsBuilder> itemsBuilder)
        {
            SelectMenuItemsBuilder builder = new SelectMenuItemsBuilder();
            itemsBuilder.Invoke(builder);
            Model.Items = builder.MenuItems;
            return this;
        }
        /// <summary>
        /// Sets the ID on the SelectMenu
        /// </summary>
        /// <param name="id">Unique ID</param>
        /// <returns>The wrapper</returns>
        public SelectMenuWrapper ID(string id)
        {
            Model.ID = id;
            return this;
        }

        /// <summary>
        /// Sets the theme on the select menu
        /// </summary>
        /// <param name="theme">Theme letter, ie: "b".</param>
        /// <returns>The wrapper</returns>
        public SelectMenuWrapper Theme(string theme)
        {
            Model.Theme = theme;
            return this;
        }

        /// <summary>
        /// Sets the icon of the select menu
        /// </summary>
        /// <param name="icon">The icon</param>
        /// <returns>The wrapper</returns>
        public SelectMenuWrapper Icon(string icon)
        {
            Model.Icon = icon;
            return this;
        }

        /// <summary>
        /// Changes the select menu's icon location
        /// </summary>
        /// <param name="iconPostion">The icon position</param>
        /// <returns>The wrapper</returns>
        public SelectMenuWrapper IconPosition(string iconPostion)
        {
            Model.IconPosition = iconPostion;
            return this;
        }

        /// <summary>
        /// Sets whether or Not the button is inlined
        /// </summary>
        /// <param name="inline">Whether or not the button is inlined</param>
        /// <returns>The wrapper</returns>
        public SelectMenuWrapper Inline(bool? inline)
        {
            Model.Inline = inline;
            return this;
        }

        /// <summary>
        /// Sets whether or not the button has rounded corners
        /// </summary>
        /// <param name="corners">Whether or not the button has corners</param>
        /// <returns>The wrapper</returns>
        public SelectMenuWrapper Corners(bool? corners)
        {
            Model.Corners = corners;
            return this;
        }

        /// <summary>
        /// Sets whether or not the inner part of the button has a shadow
        /// </summary>
        /// <param name="shadow">Whether or not the button has a shadow</param>
        /// <returns>The wrapper</returns>
        public SelectMenuWrapper Shadow(bool? shadow)
        {
            Model.Shadow = shadow;
            return this;
        }

        /// <summary>
        /// Sets whether or not the Icon, if any, has a shadow
        /// </summary>
        /// <param name="iconShadow">Whether or not the icon has a shadow</param>
        /// <returns>The wrapper</returns>
        public SelectMenuWrapper IconShadow(bool? iconShadow)
        {
            Model.IconShadow = iconShadow;
            return this;
        }
        /// <summary>
        /// Sets the data-theme swatch to apply to the overlay
        /// </summary>
        /// <param name="overlayTheme">The theme swatch</param>
        /// <returns>The wrapper</returns>
        public SelectMenuWrapper OverlayTheme(string overlayTheme)
        {
            Model.OverlayTheme = overlayTheme;
            return this;
        }

        /// <summary>
        /// Sets whether or not to hide placeholder menu items
        /// </summary>
        /// <param name="hidePlaceholderMenuItems">Whether or not to hide placeholder menu items</param>
        /// <returns>The wrapper</returns>
        public SelectMenuWrapper HidePlaceholderMenuItems(bool? hidePlaceholderMenuItems)
        {
            Model.HidePlaceholderMenuItems = hidePlaceholderMenuItems;
            return this;
        }

        /// <summary>
        /// Sets the text of the close button for the non-native SelectMenu dialog
        /// </summary>
        /// <param name="closeText">The text of the close button</param>
        /// <returns>The wrapper</returns>
        public SelectMenuWrapper CloseText(string closeText)
        {
            Model.CloseText = closeText;
            return this;
        }

        /// <summary>
        /// Sets whether or not the device should use it's native popup to show select menu options
        /// </summary>
        /// <param name="nativeMenu">Whether or not to use native menu</param>
        /// <returns>The wrapper</returns>
        public SelectMenuWrapper NativeMenu(bool? nativeMenu)
        {
            Model.NativeMenu = nativeMenu;
            return this;
        }

        /// <summary>
        /// Sets whether or not focus zoom should be prevented
        /// </summary>
        /// <param name="preventFocusZoom">Whether or not to prevent focus zoom</param>
        /// <returns>The wrapper</returns>
        public SelectMenuWrapper PreventFocusZoom(bool? preventFocusZoom)
        {
            Model.PreventFocusZoom = preventFocusZoom;
            return this;
        }

        /// <summary>
        /// Sets whether or not to generate a scaled-down version of the selectmenu
        /// </summary>
        /// <param name="mini">Whether or not to render the select menu mini</param>
        /// <returns>The wrapper</returns>
        public SelectMenuWrapper Mini(bool? mini)
        {
            Model.Mini = mini;
            return this;
        }

        /// <summary>
        /// Sets whether or not users can select more than one option
        /// </summary>
        /// <param name="muliple">Whether or not users can select more than one option</param>
        /// <returns>The wrapper</returns>
        public SelectMenuWrapper Multiple(bool muliple)
        {
            Model.Multiple = muliple;
            return this;
        }
        /// <summary>
        /// Sets the label of the select menu
        /// </summary>
        /// <param name="label">The label to use</param>
        /// <returns>The wrapper</returns>
        public SelectMenuWrapper Label(string label)
        {
            Model.Label = label;
            return this;
        }

        /// <summary>
        /// Sets whether or not the label is hidden
        /// </summary>
        /// <param name="hideLabel">Whether or not to hide the label</param>
        /// <returns>The wrapper</returns>
        public SelectMenuWrapper HideLabel(bool hideLabel)
        {
            Model.HideLabel = hideLabel;
            return this;
        }

        /// <summary>
        /// Sets the alignment of the label
        /// </summary>
        /// <param name="labelAlignment">The alignment of the label</param>
        /// <returns>The wrapper</returns>
        public SelectMenuWrapper LabelAlignment(Alignment labelAlignment)
        {
            Model.LabelAlignment = labelAlignment;
            return this;
        }

        /// <summary>
        /// Sets whether or not the widget is disabled
        /// </summary>
        /// <param name="disabled">Whether or not the widget is disabled</param>
        /// <returns>The wrapper</returns>
        public SelectMenuWrapper Disabled(bool disabled)
        {
            Model.Disabled = disabled;
            return this;
        }

        /// <summary>
        /// Sets whether or not the widget uses native or enhanced version
        /// </summary>
        /// <param name="useNative">Whether or not to use native</param>
        /// <returns>The wrapper</returns>
        public SelectMenuWrapper UseNative(bool useNative)
        {
            Model.UseNative = useNative;
            return this;
        }

        /// <summary>
        /// Sets the html attributes on the form control
        /// </summary>
        /// <param name="htmlAttributes">The html attributes</param>
        /// <returns>The wrapper</returns>
        public SelectMenuWrapper HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            Model.HtmlAttributes = htmlAttributes;
            return this;
        }
        /// <summary>
        /// Renders the select menu
        /// </summary>
        /// <returns>Rendered output</returns>
        public MvcHtmlString Render()
        {
            return MvcHtmlString.Create(new SelectMenuRenderer(_helper, Model).Render());
        }

        #endregion
    }
}
