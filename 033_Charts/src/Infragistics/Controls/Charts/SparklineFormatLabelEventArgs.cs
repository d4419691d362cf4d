/*
 * Holds a value and its formatted label string, and links to a same-named wrapper in another
 * namespace that CreateExternalObject builds around this object.
 */
using System;
using Infragistics.Portable.Runtime;












namespace Infragistics.Controls.Charts
{
	#region SparklineFormatLabelEventArgs class

	/// <summary>
	/// Event arguments used for the LabelFormat event.
	/// </summary>
	
	[WFWidget]
	

	[XamWidget()]
	internal class SparklineFormatLabelEventArgs : IWidgetInternalObject
	{
        internal Infragistics.Win.DataVisualization.SparklineFormatLabelEventArgs ExternalObject;
        internal virtual Infragistics.Win.DataVisualization.SparklineFormatLabelEventArgs CreateExternalObject()
        {
            return new Infragistics.Win.DataVisualization.SparklineFormatLabelEventArgs(this);
        }

        /// <summary>
        /// While the field is null, each read builds a new wrapper, because the result is not
        /// stored back into ExternalObject.
        /// </summary>
        object IWidgetInternalObject.ExternalObject { get { return ExternalObject ?? CreateExternalObject(); } }

        #region Properties

		#region Value

			
		
		public Object Value { get; internal set; }

			

		#endregion // Value

		#region Label

			
		/// <summary>
		/// Controls the formatted label string for the value.
		/// </summary>
		public string Label
		{
			// Public setter lets whoever receives these arguments replace the label text; Value
			// can be set only within the assembly.
			get;
			set;
		}

		#endregion // Label

		#endregion // Properties
	}

	#endregion // SparklineFormatLabelEventArgs class
}
