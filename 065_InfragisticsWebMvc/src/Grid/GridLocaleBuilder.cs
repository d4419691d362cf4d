namespace Infragistics.Web.Mvc.Grid
{
    /// <summary>
    /// A builder interface for the <see cref="GridLocale"/> component allowing for more modular code
    /// when building a UI from the server side.
    /// </summary>
    /// <typeparam name="T">Model object type.</typeparam>
    public class GridLocaleBuilder<T>
    {
        /// <summary>
        /// Each builder owns one locale instance, and every call writes into that same object.
        /// </summary>
        GridLocale locale = new GridLocale();

        /// <summary>
        /// Gets the wrapped <see cref="GridLocale"/> object.
        /// </summary>
        public GridLocale Locale
        {
            // Returns the live instance, so changes made through it after building are seen by the
            // builder too.
            get { return locale; }
        }

        /// <summary>
        /// Sets the HTML &lt;abbr&gt; title for all expandable group-by rows.
        /// </summary>
        public GridLocaleBuilder<T> ExpandTooltip(string expandTooltip)
        {
            // Returns this so that calls can chain; calling it again overwrites the earlier value.
            this.locale.ExpandTooltip = expandTooltip;
            return this;
        }


        /// <summary>
        /// Sets the HTML &lt;abbr&gt; title for all collapsible group-by rows.
        /// </summary>
        public GridLocaleBuilder<T> CollapseTooltip(string collapseTooltip)
        {
            this.locale.CollapseTooltip = collapseTooltip;
            return this;
        }

    }
}
