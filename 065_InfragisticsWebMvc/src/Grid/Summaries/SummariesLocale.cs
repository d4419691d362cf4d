/*
 * Holds the summaries feature's user-visible strings, such as dialog button texts, feature chooser
 * texts, the empty-cell text and a header button tooltip, each kept by the base class's GetString
 * and SetString under the camel-case form of its property name. SummariesLocaleBuilder sets these
 * through chained calls.
 */
using System.Text;
using System.Web.Mvc;
using Colls = System.Collections;

namespace Infragistics.Web.Mvc.Grid.Summaries
{
    public class SummariesLocale : ModelBase
    {
        public string DialogButtonOKText
        {
            get { return this.GetString("dialogButtonOKText"); }
            set { this.SetString("dialogButtonOKText", value); }
        }
        public string DialogButtonCancelText
        {
            get { return this.GetString("dialogButtonCancelText"); }
            set { this.SetString("dialogButtonCancelText", value); }
        }
        public string FeatureChooserText
        {
            get { return this.GetString("featureChooserText"); }
            set { this.SetString("featureChooserText", value); }
        }
        /// <summary>
        /// Paired with FeatureChooserText; the two keys differ only by the Hide suffix, and they
        /// must stay distinct for both values to be kept.
        /// </summary>
        public string FeatureChooserTextHide
        {
            get { return this.GetString("featureChooserTextHide"); }
            set { this.SetString("featureChooserTextHide", value); }
        }
        public string EmptyCellText
        {
            get { return this.GetString("emptyCellText"); }
            set { this.SetString("emptyCellText", value); }
        }
        public string SummariesHeaderButtonTooltip
        {
            get { return this.GetString("summariesHeaderButtonTooltip"); }
            set { this.SetString("summariesHeaderButtonTooltip", value); }
        }
    }
}
