using System;
using Infragistics.Portable.Runtime;







namespace Infragistics.Controls.Charts
{
	
	#region SparklineToolTipContext class

	/// <summary>
	/// Event arguments used for the ToolTip event.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// This type of event arguments object is passed in the event arguments 
	/// for the tool tip event. This object is used to supply the tooltip text
	/// that should be displayed on the screen.
	/// </para>
	/// </remarks>
	[WFWidget]
	internal class SparklineToolTipContext : System.EventArgs, IWidgetInternalObject
	{
        /// <summary>
        /// Public wrapper for this context; null until assigned, so the getter below falls back to
        /// creating one.
        /// </summary>
        internal Infragistics.Win.DataVisualization.SparklineToolTipContext ExternalObject;
        internal virtual Infragistics.Win.DataVisualization.SparklineToolTipContext CreateExternalObject()
        {
            return new Infragistics.Win.DataVisualization.SparklineToolTipContext(this);
        }

        /// <summary>
        /// Without an assigned wrapper, each access returns a new instance; callers should not rely
        /// on reference identity.
        /// </summary>
        object IWidgetInternalObject.ExternalObject { get { return ExternalObject ?? CreateExternalObject(); } }

        #region Properties

		#region High

		/// <summary>
		/// Excluded from the widget mapping, so the generated wrapper does not expose this member
		/// through the usual generated path.
		/// </summary>
		[WFSuppressWidgetMember]
		/// <summary>
		/// Gets the keyword during tool tip string creation. Gets the high value data.
		/// </summary>
		public double High
		{
			// Plain auto-properties with no validation; NaN or infinite values pass through
			// unchanged into the tip text.
			get;
			set;
		}

		#endregion // High

		#region Low

		[WFSuppressWidgetMember]
		/// <summary>
		/// Gets the keyword during tool tip string creation. Gets the low value data.
		/// </summary>
		public double Low
		{
			get;
			set;
		}

		#endregion // Low

		#region First

		[WFSuppressWidgetMember]
		/// <summary>
		/// Gets the keyword during tool tip string creation. Gets the first value data.
		/// </summary>
		public double First
		{
			get;
			set;
		}

		#endregion // First

		#region Last

		[WFSuppressWidgetMember]
		/// <summary>
		/// Gets the keyword during tool tip string creation. Gets the last value data.
		/// </summary>
		public double Last
		{
			get;
			set;
		}
		#endregion // Last
		#endregion // Properties

	}

	#endregion // SparklineToolTipContext class
}
