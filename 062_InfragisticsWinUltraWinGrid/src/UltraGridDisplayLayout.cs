using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;


namespace Infragistics.Win.UltraWinGrid
{
	
	#region UltraGridDisplayLayout

	/// <summary>
	/// Layout class used for the display layout of the grid.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(UltraGridLayout.DisplayLayoutTypeConverter))]
	public class UltraGridDisplayLayout : UltraGridLayout
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="UltraGridDisplayLayout"/> class.
        /// </summary>
        public UltraGridDisplayLayout()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraGridDisplayLayout"/> class.
        /// </summary>
        /// <param name="info">Serialization Information.</param>
        /// <param name="context">The source and destination of a given serialized stream.</param>
        protected UltraGridDisplayLayout(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

		
		#region ToString

		/// <summary>
		/// Returns a <see cref="String"/> representation of this <see cref="UltraGridDisplayLayout"/> instance.
		/// </summary>
		/// <returns><see cref="String.Empty"/></returns>
		public override string ToString()
		{
			// This always returns an empty string rather than the type name, so any place that
			// shows this object as text, such as a property grid row or a debugger view, shows a
			// blank value.
			return string.Empty;
		}

		#endregion ToString
	}

	#endregion UltraGridDisplayLayout
}
