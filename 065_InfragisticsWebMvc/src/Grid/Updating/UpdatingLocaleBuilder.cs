using System.Linq;
using System.Web.Mvc;
using Infragistics.Web.Mvc;
using Infragistics.Web.Mvc.Grid.Updating;
using Colls = System.Collections;

namespace Infragistics.Web.Mvc.Grid.Updating
{
    /// <summary>
    /// A builder interface for the <see cref="UpdatingLocale"/> component allowing for more modular code
    /// when building a UI from the server side.
    /// </summary>
    /// <typeparam name="T">Model object type.</typeparam>
    public class UpdatingLocaleBuilder<T>
    {
        /// <summary>
        /// One locale instance per builder, and all calls mutate it; the generic T is not used
        /// inside this class.
        /// </summary>
        UpdatingLocale locale = new UpdatingLocale();

        /// <summary>
        /// Gets the wrapped <see cref="UpdatingLocale"/> object.
        /// </summary>
        public UpdatingLocale Locale
        {
            // Exposes the live instance rather than a snapshot.
            get { return locale; }
        }

        /// <summary>
        /// Sets the HTML &lt;label&gt; text for the Done button of the editing dialog.
        /// </summary>
        public UpdatingLocaleBuilder<T> DoneLabel(string doneLabel)
        {
            // The value is stored as given, with no null or empty check, and the last call wins.
            this.locale.DoneLabel = doneLabel;
            return this;
        }
        /// <summary>
        /// Sets the HTML &lt;abbr&gt; title for the Done button of the editing dialog.
        /// </summary>
        public UpdatingLocaleBuilder<T> DoneTooltip(string doneTooltip)
        {
            // Overwrites any tooltip set earlier; the builder keeps no history of values.
            this.locale.DoneTooltip = doneTooltip;
            return this;
        }
        /// <summary>
        /// Sets the HTML &lt;label&gt; text for the Cancel button of the editing dialog.
        /// </summary>
        public UpdatingLocaleBuilder<T> CancelLabel(string cancelLabel)
        {
            this.locale.CancelLabel = cancelLabel;
            return this;
        }
        /// <summary>
        /// Sets the HTML &lt;abbr&gt; title for the Cancel button of the editing dialog.
        /// </summary>
        public UpdatingLocaleBuilder<T> CancelTooltip(string cancelTooltip)
        {
            this.locale.CancelTooltip = cancelTooltip;
            return this;
        }
        /// <summary>
        /// Sets the HTML &lt;label&gt; text for the AddRow button of the editing dialog.
        /// This is the text that appears under the + for adding a new row.
        /// </summary>
        public UpdatingLocaleBuilder<T> AddRowLabel(string addRowLabel)
        {
            // Passing null here goes to the locale setter, which decides whether the key is
            // cleared.
            this.locale.AddRowLabel = addRowLabel;
            return this;
        }
        /// <summary>
        /// Sets the HTML &lt;abbr&gt; title for the AddRow button of the editing dialog.
        /// </summary>
        public UpdatingLocaleBuilder<T> AddRowTooltip(string addRowTooltip)
        {
            this.locale.AddRowTooltip = addRowTooltip;
            return this;
        }
        /// <summary>
        /// Sets the HTML &lt;label&gt; text for the DeleteRow button of the editing dialog.
        /// This is the text that appears under the X for deleting a row.
        /// </summary>
        public UpdatingLocaleBuilder<T> DeleteRowLabel(string deleteRowLabel)
        {
            this.locale.DeleteRowLabel = deleteRowLabel;
            return this;
        }
        /// <summary>
        /// Sets the HTML &lt;abbr&gt; title for the DeleteRow button of the editing dialog.
        /// </summary>
        public UpdatingLocaleBuilder<T> DeleteRowTooltip(string deleteRowTooltip)
        {
            this.locale.DeleteRowTooltip = deleteRowTooltip;
            return this;
        }

    }
}
