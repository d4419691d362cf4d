using System.Web.Mvc;
using Infragistics.Web.Mvc;
using Infragistics.Web.Mvc.Grid.Sorting;
using Colls = System.Collections;

namespace Infragistics.Web.Mvc.Grid.Sorting
{
    /// <summary>
    /// Fluent builder over one SortingLocale instance; the type parameter T is not used inside this
    /// class.
    /// </summary>
    public class SortingLocaleBuilder<T>
    {
        /// <summary>
        /// Created with the builder and never replaced, so the Locale getter always returns this
        /// same object.
        /// </summary>
        SortingLocale locale = new SortingLocale();

        /// <summary>
        /// Gets the wrapped <see cref="SortingLocale"/> object.
        /// </summary>
        public SortingLocale Locale
        {
            get { return locale; }
        }
        
        /// <summary>
        /// Sets the <see cref="SortingLocale.ModalDialogSortByButtonText"/> property.
        /// </summary>
        public SortingLocaleBuilder<T> ModalDialogSortByButtonText(string modalDialogSortByButtonText)
        {
            // Like every setter here, it passes the value through unchanged and returns this.
            this.locale.ModalDialogSortByButtonText = modalDialogSortByButtonText;
            return this;
        }
        /// <summary>
        /// Sets the <see cref="SortingLocale.ModalDialogResetButtonLabel"/> property.
        /// </summary>
        public SortingLocaleBuilder<T> ModalDialogResetButtonLabel(string modalDialogResetButtonLabel)
        {
            this.locale.ModalDialogResetButtonLabel = modalDialogResetButtonLabel;
            return this;
        }
        /// <summary>
        /// Sets the <see cref="SortingLocale.ModalDialogCaptionButtonDesc"/> property.
        /// </summary>
        public SortingLocaleBuilder<T> ModalDialogCaptionButtonDesc(string modalDialogCaptionButtonDesc)
        {
            // Descending and ascending captions are set independently of each other.
            this.locale.ModalDialogCaptionButtonDesc = modalDialogCaptionButtonDesc;
            return this;
        }
        /// <summary>
        /// Sets the <see cref="SortingLocale.ModalDialogCaptionButtonAsc"/> property.
        /// </summary>
        public SortingLocaleBuilder<T> ModalDialogCaptionButtonAsc(string modalDialogCaptionButtonAsc)
        {
            this.locale.ModalDialogCaptionButtonAsc = modalDialogCaptionButtonAsc;
            return this;
        }
        /// <summary>
        /// Sets the <see cref="SortingLocale.FeatureChooserText"/> property.
        /// </summary>
        public SortingLocaleBuilder<T> FeatureChooserText(string featureChooserText)
        {
            // Writes only the sorting locale's FeatureChooserText, not the summaries text of the
            // same name.
            this.locale.FeatureChooserText = featureChooserText;
            return this;
        }
        /// <summary>
        /// Sets the <see cref="SortingLocale.UnsortedColumnTooltip"/> property.
        /// </summary>
        public SortingLocaleBuilder<T> UnsortedColumnTooltip(string unsortedColumnTooltip)
        {
            this.locale.UnsortedColumnTooltip = unsortedColumnTooltip;
            return this;
        }
        /// <summary>
        /// Sets the <see cref="SortingLocale.ModalDialogCaptionText"/> property.
        /// </summary>
        public SortingLocaleBuilder<T> ModalDialogCaptionText(string modalDialogCaptionText)
        {
            this.locale.ModalDialogCaptionText = modalDialogCaptionText;
            return this;
        }
        /// <summary>
        /// Sets the <see cref="SortingLocale.ModalDialogButtonCancelText"/> property.
        /// </summary>
        public SortingLocaleBuilder<T> ModalDialogButtonCancelText(string modalDialogButtonCancelText)
        {
            this.locale.ModalDialogButtonCancelText = modalDialogButtonCancelText;
            return this;
        }
        /// <summary>
        /// Sets the <see cref="SortingLocale.FeatureChooserSortAsc"/> property.
        /// </summary>
        public SortingLocaleBuilder<T> FeatureChooserSortAsc(string featureChooserSortAsc)
        {
            // Setting the ascending text does not change the descending one, and the reverse holds
            // too.
            this.locale.FeatureChooserSortAsc = featureChooserSortAsc;
            return this;
        }
        /// <summary>
        /// Sets the <see cref="SortingLocale.FeatureChooserSortDesc"/> property.
        /// </summary>
        public SortingLocaleBuilder<T> FeatureChooserSortDesc(string featureChooserSortDesc)
        {
            this.locale.FeatureChooserSortDesc = featureChooserSortDesc;
            return this;
        }
    }
}
