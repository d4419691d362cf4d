/*
 * Wraps one SummariesLocale and exposes a chainable method per localized string; each method
 * assigns its argument to the matching property and returns the same builder, so calls such as
 * DialogButtonOKText("OK").EmptyCellText("-") read as one expression. The type parameter T is not
 * used by any member here.
 */
using System.Linq;
using System.Web.Mvc;
using Infragistics.Web.Mvc;
using Infragistics.Web.Mvc.Grid.Summaries;
using Colls = System.Collections;

namespace Infragistics.Web.Mvc.Grid.Summaries
{
    /// <summary>
    /// A builder interface for the <see cref="SummariesLocale"/> component allowing for more modular code
    /// when building a UI from the server side.
    /// </summary>
    /// <typeparam name="T">Model object type.</typeparam>
    public class SummariesLocaleBuilder<T>
    {
        /// <summary>
        /// Created with the builder, so no setter method dereferences null, and one builder always
        /// writes to this one instance.
        /// </summary>
        SummariesLocale locale = new SummariesLocale();

        /// <summary>
        /// Gets the wrapped <see cref="SummariesLocale"/> object.
        /// </summary>
        public SummariesLocale Locale
        {
            // Returns the field's reference, so setter calls made after reading Locale still
            // change the object the caller holds.
            get { return locale; }
        }

        /// <summary>
        /// A null argument goes straight to the property; no method here checks its input.
        /// </summary>
        public SummariesLocaleBuilder<T> DialogButtonOKText(string dialogButtonOKText)
        {
            this.locale.DialogButtonOKText = dialogButtonOKText;
            return this;
        }
        public SummariesLocaleBuilder<T> DialogButtonCancelText(string dialogButtonCancelText)
        {
            this.locale.DialogButtonCancelText = dialogButtonCancelText;
            return this;
        }
        public SummariesLocaleBuilder<T> FeatureChooserText(string featureChooserText)
        {
            this.locale.FeatureChooserText = featureChooserText;
            return this;
        }
        public SummariesLocaleBuilder<T> FeatureChooserTextHide(string featureChooserTextHide)
        {
            this.locale.FeatureChooserTextHide = featureChooserTextHide;
            return this;
        }
        public SummariesLocaleBuilder<T> EmptyCellText(string emptyCellText)
        {
            this.locale.EmptyCellText = emptyCellText;
            return this;
        }
        public SummariesLocaleBuilder<T> SummariesHeaderButtonTooltip(string summariesHeaderButtonTooltip)
        {
            this.locale.SummariesHeaderButtonTooltip = summariesHeaderButtonTooltip;
            return this;
        }
    }
}
