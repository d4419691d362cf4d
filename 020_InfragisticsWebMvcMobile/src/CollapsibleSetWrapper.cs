using System;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// A class representing a rendering engine for the web MVC CollapsibleSet
    /// </summary>
    public class CollapsibleSetWrapper
    {
        #region Members and Constructor

        private HtmlHelper _helper; // cache of the HtmlHelper for the current HttpContext

        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        /// <value>The model.</value>
        public CollapsibleSetModel Model { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CollapsibleSetWrapper"/> class.
        /// </summary>
        /// <param name="helper">Helps with the rendering.</param>
        public CollapsibleSetWrapper(HtmlHelper helper)
        {
            _helper = helper;
            // The helper must not be null here; the model takes the view's writer so that
            // disposing it writes the closing tag.
            this.Model = new CollapsibleSetModel(_helper.ViewContext);
        }

        #endregion // Members and Constructor

        #region Methods

        #region Public
        #region ID

        /// <summary>
        /// An id associated with the client-side collapsibleSet widget.
        /// </summary>
        /// <param name="id">The id text for the component.</param>
        /// <returns>The wrapper after the id has been assigned.</returns>
        public CollapsibleSetWrapper ID(string id)
        {
            this.Model.ID = id;
            return this;
        }

        #endregion // ID
        #region Theme

        /// <summary>
        /// Gets or sets a theme swatch to apply to the collapsibleSet content and header.
        /// </summary>
        /// <param name="theme">The value for the theme</param>
        /// <returns>The wrapper after the Theme has been assigned.</returns>
        public CollapsibleSetWrapper Theme(string theme)
        {
            this.Model.Theme = theme;
            return this;
        }

        #endregion // Theme
        #region IconPosition

        /// <summary>
        /// Gets or sets the position of the header content in relation to the header. 
        /// </summary>
        /// <param name="iconPostion">The value indicating the position of the icon</param>        
        /// <returns>The wrapper after the IconPosition has been assigned.</returns>
        public CollapsibleSetWrapper IconPosition(string iconPostion)
        {
            this.Model.IconPosition = iconPostion;
            return this;
        }

        #endregion // IconPosition
        #region ContentTheme

        /// <summary>
        /// Gets or sets a theme swatch to apply to the header.
        /// </summary>
        /// <param name="contentTheme">The value indicating the content theme</param>        
        /// <returns>The wrapper after the ContentTheme has been assigned.</returns>
        public CollapsibleSetWrapper ContentTheme(string contentTheme)
        {
            this.Model.ContentTheme = contentTheme;
            return this;
        }

        #endregion // ContentTheme
        #region Mini

        /// <summary>
        /// Gets or sets a Boolean value indicating if the control renders on small screens.
        /// </summary>
        /// <param name="mini">The value indicating whether to mini setting is active or not</param>
        /// <returns>The wrapper after the mini has been assigned.</returns>
        public CollapsibleSetWrapper Mini(bool? mini)
        {
            this.Model.Mini = mini;
            return this;
        }

        #endregion // Mini
        #region Inset

        /// <summary>
        /// Gets or sets a Boolean value indicating if the collapsibleSet should have visible container styling.
        /// </summary>
        /// <param name="inset">The value indicating whether to show container styling</param>
        /// <returns>The wrapper after the Inset has been assigned.</returns>
        public CollapsibleSetWrapper Inset(bool? inset)
        {
            this.Model.Inset = inset;
            return this;
        }

        #endregion // Inset
        #region CollapsedIcon

        /// <summary>
        /// Gets or sets the icon that should appear in the content header when the content area is collapsed.
        /// </summary>
        /// <param name="collapsedIcon">The name of the icon to use for the collapsed state</param>
        /// <returns>The wrapper after the CollapsedIcon has been assigned.</returns> 
        public CollapsibleSetWrapper CollapsedIcon(string collapsedIcon)
        {
            this.Model.CollapsedIcon = collapsedIcon;
            return this;
        }

        #endregion // CollapsedIcon
        #region ExpandedIcon

        /// <summary>
        /// Gets or sets the icon that should appear in the content header when the content area is expanded.
        /// </summary>
        /// <param name="expandedIcon">The name of the icon to use for the expanded state</param>
        /// <returns>The wrapper after the ExpandedIcon has been assigned.</returns>
        public CollapsibleSetWrapper ExpandedIcon(string expandedIcon)
        {
            this.Model.ExpandedIcon = expandedIcon;
            return this;
        }

        #endregion // ExpandedIcon
        #region Defaults

        /// <summary>
        /// Gets or sets a value indicating whether default will be applied to model.
        /// </summary>
        /// <param name="defaults">true if default are to be applied to model; false otherwise</param>
        /// <returns>MobileWidgetBase instance.</returns>
        public CollapsibleSetWrapper Defaults(bool? defaults)
        {
            this.Model.Defaults = defaults;
            return this;
        }

        #endregion // Defaults
        #region BeginRender
        /// <summary>
        /// Generates the markup for the initialization of a web mvc MobileCollapsibleSet.
        /// </summary>
        /// <returns>the current CollapsibleSetModel</returns>
        public CollapsibleSetModel BeginRender()
        {
            // A throwaway renderer writes the start tag straight to the view writer; the returned
            // model is meant for a using block whose Dispose closes it.
            CollapsibleSetRenderer renderer = new CollapsibleSetRenderer(_helper, this.Model);
            renderer.BeginRender();
            // Returning the model rather than markup leaves the view output to the writer; the
            // model's ToString is empty.
            return this.Model;
        }
        #endregion // BeginRender

        #region EndRender
        /// <summary>
        /// Generates the markup for the initialization of a web mvc MobileCollapsibleSet.
        /// </summary>
        /// <returns>A string containing the markup.</returns>
        public MvcHtmlString EndRender()
        {
            // A second renderer gives "</div>" plus the watermark script; using this as well as
            // disposing the model from BeginRender closes the div twice.
            CollapsibleSetRenderer renderer = new CollapsibleSetRenderer(_helper, this.Model);
            return new MvcHtmlString(renderer.EndRender());
        }
        #endregion // EndRender
        #endregion // Methods
        #endregion // Public
    }

}
