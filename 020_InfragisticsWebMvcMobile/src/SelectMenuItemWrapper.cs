namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Wrapper for building a menu option
    /// </summary>
    public class SelectMenuItemWrapper
    {
        #region Ctor

        /// <summary>
        /// Ctor
        /// </summary>
        public SelectMenuItemWrapper()
        {
            MenuItem = new SelectMenuItem();
        }


        #endregion

        #region Properties

        /// <summary>
        /// The actual option
        /// </summary>
        public SelectMenuItem MenuItem { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the text to display for the option
        /// </summary>
        /// <param name="text">The option text</param>
        /// <returns>The wrapper</returns>
        public SelectMenuItemWrapper Text(string text)
        {
            MenuItem.Text = text;
            return this;
        }
        /// <summary>
        /// Sets the value of the option
        /// </summary>
        /// <param name="value">The value</param>
        /// <returns>The wrapper</returns>
        public SelectMenuItemWrapper Value(string value)
        {
            MenuItem.Value = value;
            return this;
        }

        /// <summary>
        /// Sets whether or not the option is currently selected
        /// </summary>
        /// <param name="selected">Whether or not the option is selected</param>
        /// <returns>The wrapper</returns>
        public SelectMenuItemWrapper Selected(bool? selected)
        {
            MenuItem.Selected = selected;
            return this;
        }

        #endregion
    }
}
