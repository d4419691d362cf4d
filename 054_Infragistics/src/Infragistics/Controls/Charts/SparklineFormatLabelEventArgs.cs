using System;
using Infragistics.Portable.Runtime;
using Infragistics.Win.DataVisualization;
#if !SILVERLIGHT
using System.Windows.Forms;
#endif

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// EventArgs used to format a label string
    /// </summary>
    [Infragistics.Portable.Runtime.XamWidgetAttribute(
      )]
    [Infragistics.Portable.Runtime.WFWidgetAttribute(
        "Infragistics.Win.DataVisualization.SparklineFormatLabelEventArgs",
        "System.Windows.Forms.Control",
        "System.Object",
        "Infragistics.Win.DataVisualization",
        typeof(Infragistics.Win.DataVisualization.SparklineFormatLabelEventArgs),
        "Infragistics.Controls.Charts.SparklineFormatLabelEventArgs",
        (Infragistics.Portable.Runtime.WidgetFeatures)(
        Infragistics.Portable.Runtime.WidgetFeatures.XamWidgetSupported | 
        Infragistics.Portable.Runtime.WidgetFeatures.WFWidgetSupported))]
    internal class SparklineFormatLabelEventArgs : IWidgetInternalObject {

        #region Members

        // Internal Implementation properties
        internal Win.DataVisualization.SparklineFormatLabelEventArgs ExternalObject;

        internal virtual Win.DataVisualization.SparklineFormatLabelEventArgs CreateExternalObject() { return new Win.DataVisualization.SparklineFormatLabelEventArgs(this); }

        object IWidgetInternalObject.ExternalObject { get { return ExternalObject ?? this.CreateExternalObject(); } }
        #region Value

        /// <summary>
        /// Gets the Value of the point being formatted
        /// </summary>
        public object Value { get; internal set; }

        #endregion //Value

        #region Label

        /// <summary>
        /// Gets/sets the formatted Label
        /// </summary>
        public string Label { get; set; }

        #endregion //Label

        #endregion //Members
    }
}
