using System;
using Infragistics.Portable.Runtime;
using Infragistics.Win.DataVisualization;
#if !SILVERLIGHT
using System.Windows.Forms;
#endif

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// Event args for providing a SparklineToolTipContext
    /// </summary>
    [Infragistics.Portable.Runtime.WFWidgetAttribute(
        "Infragistics.Win.DataVisualization.SparklineToolTipContext",
        "System.Windows.Forms.Control",
        "System.Object",
        "Infragistics.Win.DataVisualization",
        typeof(Infragistics.Win.DataVisualization.SparklineToolTipContext),
        "Infragistics.Controls.Charts.SparklineToolTipContext",
        (Infragistics.Portable.Runtime.WidgetFeatures)(
        Infragistics.Portable.Runtime.WidgetFeatures.XamWidgetSupported | 
        Infragistics.Portable.Runtime.WidgetFeatures.WFWidgetSupported | 
        Infragistics.Portable.Runtime.WidgetFeatures.XamOptionsSupported))]
    internal class SparklineToolTipContext : EventArgs, IWidgetInternalObject {

        #region Members

        // Internal Implementation properties
        internal Win.DataVisualization.SparklineToolTipContext ExternalObject;

        internal virtual Win.DataVisualization.SparklineToolTipContext CreateExternalObject() { return new Win.DataVisualization.SparklineToolTipContext(this); }

        object IWidgetInternalObject.ExternalObject { get { return ExternalObject ?? this.CreateExternalObject(); } }
        #region High

        /// <summary>
        /// Gets the value for the marker point that represents the maximum value
        /// </summary>
        [Infragistics.Portable.Runtime.WFSuppressWidgetMemberAttribute()]
        public double High { get; set; }

        #endregion //High

        #region Low

        /// <summary>
        /// Gets the value for the marker point that represents the minimum value
        /// </summary>
        [Infragistics.Portable.Runtime.WFSuppressWidgetMemberAttribute()]
        public double Low { get; set; }

        #endregion //Low

        #region First

        /// <summary>
        /// Gets the value for the marker point that represents the first value
        /// </summary>
        [Infragistics.Portable.Runtime.WFSuppressWidgetMemberAttribute()]
        public double First { get; set; }

        #endregion //First

        #region Last

        /// <summary>
        /// Gets the value for the marker point that represents the last value
        /// </summary>
        [Infragistics.Portable.Runtime.WFSuppressWidgetMemberAttribute()]
        public double Last { get; set; }

        #endregion //Last

        #endregion //Members
    }
}
