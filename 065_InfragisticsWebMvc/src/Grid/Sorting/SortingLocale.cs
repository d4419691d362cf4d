/*
 * Holds the sorting feature's user-visible strings, each read and written through the base class's
 * GetString and SetString under a key that is the property name in camel case, for example
 * ModalDialogCaptionText under "modalDialogCaptionText". A getter and its setter share one literal
 * key, so changing one without the other stops a set value from reading back. SortingLocaleBuilder
 * fills an instance of this type through chained calls.
 */
using System.Text;
using System.Web.Mvc;
using Colls = System.Collections;

namespace Infragistics.Web.Mvc.Grid.Sorting
{
    public class SortingLocale : ModelBase
    {
        /// <summary>
        /// The modal dialog texts cover the sort-by button, the reset button, the caption and the
        /// ascending and descending caption buttons; the Cancel text comes further down.
        /// </summary>
        public string ModalDialogSortByButtonText
        {
            get { return this.GetString("modalDialogSortByButtonText"); }
            set { this.SetString("modalDialogSortByButtonText", value); }
        }
        public string ModalDialogResetButtonLabel
        {
            get { return this.GetString("modalDialogResetButtonLabel"); }
            set { this.SetString("modalDialogResetButtonLabel", value); }
        }
        public string ModalDialogCaptionButtonDesc
        {
            get { return this.GetString("modalDialogCaptionButtonDesc"); }
            set { this.SetString("modalDialogCaptionButtonDesc", value); }
        }
        public string ModalDialogCaptionButtonAsc
        {
            get { return this.GetString("modalDialogCaptionButtonAsc"); }
            set { this.SetString("modalDialogCaptionButtonAsc", value); }
        }
        /// <summary>
        /// Feature chooser entries: the general text here plus the ascending and descending sort
        /// texts at the end of the class.
        /// </summary>
        public string FeatureChooserText
        {
            get { return this.GetString("featureChooserText"); }
            set { this.SetString("featureChooserText", value); }
        }
        public string UnsortedColumnTooltip
        {
            get { return this.GetString("unsortedColumnTooltip"); }
            set { this.SetString("unsortedColumnTooltip", value); }
        }
        public string ModalDialogCaptionText
        {
            get { return this.GetString("modalDialogCaptionText"); }
            set { this.SetString("modalDialogCaptionText", value); }
        }
        public string ModalDialogButtonCancelText
        {
            get { return this.GetString("modalDialogButtonCancelText"); }
            set { this.SetString("modalDialogButtonCancelText", value); }
        }
        public string FeatureChooserSortAsc
        {
            get { return this.GetString("featureChooserSortAsc"); }
            set { this.SetString("featureChooserSortAsc", value); }
        }
        public string FeatureChooserSortDesc
        {
            get { return this.GetString("featureChooserSortDesc"); }
            set { this.SetString("featureChooserSortDesc", value); }
        }
    }
}
