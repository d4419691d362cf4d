/*
 * Builds the tooltip shown for a sparkline point. It wraps the chart-side context carried by a
 * ToolTipMessage into the Win-side context and event args, then reuses or creates a
 * DefaultTooltipControl. It fills that control with the First, Last, High and Low values and then
 * gives the GetSparklineContent callback a chance to act. If the callback leaves the data context
 * marked Modified, the control is set up again with a forced refresh. The control that comes out
 * becomes the current content for the next update.
 */
using System.Linq;
using System.Text;
using Infragistics.Controls.Charts;
using Infragistics.Controls.Charts.Messaging;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.DataVisualization
{
    internal class SparklineTooltipContent : TooltipContentBase
    {
        #region Properties
        public SparklineTooltipContentHandler GetSparklineContent
        {
            get;
            set;
        }
        #endregion

        #region Methods
        #region Protected
        #region UpdateContentCore
        protected override object UpdateContentCore(object currenData, object currentContent, Infragistics.Portable.CustomContentUpdateInfo updateInfo)
        {            
            // Converts the chart layer's context into the Win-side SparklineToolTipContext, which
            // is the type the public event args expose.
            SparklineToolTipContext context = new SparklineToolTipContext((currenData as ToolTipMessage).Context as Infragistics.Controls.Charts.SparklineToolTipContext);
            SparklineTooltipContentEventArgs args = new SparklineTooltipContentEventArgs(context);
            args.CurrentContent = (Control)currentContent;
            args.UpdateInfo = updateInfo;

            // If the tooltip content hasn't already been created...

            if (null == args.CurrentContent)
            {
                // The first update for a tooltip has no content yet, so a default control is
                // created; later updates pass that same control back in as currentContent.
                args.CurrentContent = new DefaultTooltipControl();
            }

            // The default values are filled in before the callback runs, so a handler sees a
            // populated control even if it changes nothing.
            SetupDefaultTooltipControl(args.CurrentContent as DefaultTooltipControl, context, false);

            if (GetSparklineContent != null)
            {
                // The args object is passed as both sender and event args.
                this.GetSparklineContent(args, args);
            }

            // The flag is cleared before the second setup so that the next update starts
            // unmodified, and that second setup passes forceRefresh as true.
            if (args.DataContext.Modified)
            {
                args.DataContext.Modified = false;
                SetupDefaultTooltipControl(args.CurrentContent as DefaultTooltipControl, args.DataContext, true);
            }

            return args.CurrentContent;
        }
        #endregion UpdateContentCore
        #endregion Protected
        #region Private
        #region DefaultTooltipControl
        private void SetupDefaultTooltipControl(DefaultTooltipControl control, SparklineToolTipContext dataContext, bool forceRefresh)
        {
            // The caller's cast yields null when the content is some other control, and in that
            // case it is left untouched.
            if (control == null)
            {
                return;
            }

            // A new info object is built on every call, so the four labelled entries are added to
            // an empty dictionary each time.
            DefaultTooltipInfo info = new DefaultTooltipInfo();

            info.DataDictionary.Add(SR.GetString("First"), dataContext.First);
            info.DataDictionary.Add(SR.GetString("Last"), dataContext.Last);
            info.DataDictionary.Add(SR.GetString("High"), dataContext.High);
            info.DataDictionary.Add(SR.GetString("Low"), dataContext.Low);
            
            // Setup tooltip appearance
            info.SeriesColor = System.Drawing.Color.DarkGray;
            info.ContentStyling = DefaultTooltipSeriesSpecificStyles.None;
            // Turns on display of the context name, the thumbnail and the First/Last/High/Low
            // dictionary.
            control.SetTooltipStyling(DefaultTooltipLayerSpecificStyles.DataContextName |
                                        DefaultTooltipLayerSpecificStyles.Thumbnail |
                                        DefaultTooltipLayerSpecificStyles.TooltipDataDictionary);
            control.UpdateTooltip(info, forceRefresh);
        }
        #endregion DefaultTooltipControl
        #endregion Private
        #endregion Methods
    }
}
