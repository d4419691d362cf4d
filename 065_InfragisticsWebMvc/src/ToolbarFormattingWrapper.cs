namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Wraps the ToolbarFormattingModel class and exposes its full configuration options.
    /// </summary>
    public class ToolbarFormattingWrapper
    {
        /// <summary>
        /// The model that holds the configuration options.
        /// </summary>
        public ToolbarFormattingModel Model { get; set; }

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolbarFormattingWrapper"/> class.
        /// </summary>
        /// <param name="model">The model that holds the configuration options.</param>
        public ToolbarFormattingWrapper(ToolbarFormattingModel model)
        {
            // The wrapper holds the model instance that is already in the toolbar collection, so
            // each setter changes the registered toolbar. Only the justify buttons are set here.
            // Size and collapse options are reached through Model.
            this.Model = model;
        }
        #endregion Construction

        /// <summary>
        /// Sets a value indicating whether to have IsJustifyLeft functionality in the toolbar.
        /// </summary>
        /// <param name="IsJustifyLeft">A value indicating whether to have IsJustifyLeft functionality in the toolbar.</param>
        /// <returns></returns>
        public ToolbarFormattingWrapper IsJustifyLeft(bool IsJustifyLeft)
        {
            // The parameter has the same name as the method. A plain bool sets true or false but
            // never clears the flag to unset.
            this.Model.IsJustifyLeft = IsJustifyLeft;
            // Returns this so that calls can be chained.
            return this;
        }

        /// <summary>
        /// Sets the JustifyLeft button tooltip in the formatting toolbar.
        /// </summary>
        /// <param name="JustifyLeftButtonTooltip"></param>
        /// <returns></returns>
        public ToolbarFormattingWrapper JustifyLeftButtonTooltip(string JustifyLeftButtonTooltip)
        {
            // The value is passed unchanged, including null. It is independent of the flag.
            this.Model.JustifyLeftButtonTooltip = JustifyLeftButtonTooltip;
            return this;
        }

        /// <summary>
        /// Sets the JustifyLeft button icon in the formatting toolbar.
        /// </summary>
        /// <param name="JustifyLeftButtonIcon"></param>
        /// <returns></returns>
        public ToolbarFormattingWrapper JustifyLeftButtonIcon(string JustifyLeftButtonIcon)
        {
            this.Model.JustifyLeftButtonIcon = JustifyLeftButtonIcon;
            return this;
        }

        /// <summary>
        /// Sets a value indicating whether to have IsJustifyCenter functionality in the toolbar.
        /// </summary>
        /// <param name="IsJustifyCenter">A value indicating whether to have IsJustifyCenter functionality in the toolbar.</param>
        /// <returns></returns>
        public ToolbarFormattingWrapper IsJustifyCenter(bool IsJustifyCenter)
        {
            // Each alignment flag has its own key. Enabling one does not change the others.
            this.Model.IsJustifyCenter = IsJustifyCenter;
            return this;
        }

        /// <summary>
        /// Sets the JustifyCenter button tooltip in the formatting toolbar.
        /// </summary>
        /// <param name="JustifyCenterButtonTooltip"></param>
        /// <returns></returns>
        public ToolbarFormattingWrapper JustifyCenterButtonTooltip(string JustifyCenterButtonTooltip)
        {
            this.Model.JustifyCenterButtonTooltip = JustifyCenterButtonTooltip;
            return this;
        }

        /// <summary>
        /// Sets the JustifyCenter button icon in the formatting toolbar.
        /// </summary>
        /// <param name="JustifyCenterButtonIcon"></param>
        /// <returns></returns>
        public ToolbarFormattingWrapper JustifyCenterButtonIcon(string JustifyCenterButtonIcon)
        {
            this.Model.JustifyCenterButtonIcon = JustifyCenterButtonIcon;
            return this;
        }

        /// <summary>
        /// Sets a value indicating whether to have IsJustifyRight functionality in the toolbar.
        /// </summary>
        /// <param name="IsJustifyRight">A value indicating whether to have IsJustifyRight functionality in the toolbar.</param>
        /// <returns></returns>
        public ToolbarFormattingWrapper IsJustifyRight(bool IsJustifyRight)
        {
            // Plain bool, so the flag cannot be reset to unset through the wrapper.
            this.Model.IsJustifyRight = IsJustifyRight;
            return this;
        }

        /// <summary>
        /// Sets the JustifyRight button tooltip in the formatting toolbar.
        /// </summary>
        /// <param name="JustifyRightButtonTooltip"></param>
        /// <returns></returns>
        public ToolbarFormattingWrapper JustifyRightButtonTooltip(string JustifyRightButtonTooltip)
        {
            this.Model.JustifyRightButtonTooltip = JustifyRightButtonTooltip;
            return this;
        }

        /// <summary>
        /// Sets the JustifyRight button icon in the formatting toolbar.
        /// </summary>
        /// <param name="JustifyRightButtonIcon"></param>
        /// <returns></returns>
        public ToolbarFormattingWrapper JustifyRightButtonIcon(string JustifyRightButtonIcon)
        {
            this.Model.JustifyRightButtonIcon = JustifyRightButtonIcon;
            return this;
        }

        /// <summary>
        /// Sets a value indicating whether to have IsJustifyFull functionality in the toolbar.
        /// </summary>
        /// <param name="IsJustifyFull">A value indicating whether to have IsJustifyFull functionality in the toolbar.</param>
        /// <returns></returns>
        public ToolbarFormattingWrapper IsJustifyFull(bool IsJustifyFull)
        {
            // Set apart from the left, center and right flags.
            this.Model.IsJustifyFull = IsJustifyFull;
            return this;
        }

        /// <summary>
        /// Sets the JustifyFull button tooltip in the formatting toolbar.
        /// </summary>
        /// <param name="JustifyFullButtonTooltip"></param>
        /// <returns></returns>
        public ToolbarFormattingWrapper JustifyFullButtonTooltip(string JustifyFullButtonTooltip)
        {
            this.Model.JustifyFullButtonTooltip = JustifyFullButtonTooltip;
            return this;
        }

        /// <summary>
        /// Sets the JustifyFull button icon in the formatting toolbar.
        /// </summary>
        /// <param name="JustifyFullButtonIcon"></param>
        /// <returns></returns>
        public ToolbarFormattingWrapper JustifyFullButtonIcon(string JustifyFullButtonIcon)
        {
            // A later call overwrites the earlier value.
            this.Model.JustifyFullButtonIcon = JustifyFullButtonIcon;
            return this;
        }
    }
}
