namespace Infragistics.Win.UltraWinSchedule
{
	using System.ComponentModel;

	#region CalendarLookConverter Class

	/// <summary>
	///   <para>Acts as the converter for the UltraCalendarLook type.</para>
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	public class CalendarLookConverter : System.ComponentModel.ComponentConverter
	{
		/// <summary>
		/// Initializes an instance of the <see cref="CalendarLookConverter"/> class.
		/// </summary>
		public CalendarLookConverter( )
			: base( typeof( Infragistics.Win.UltraWinSchedule.UltraCalendarLook ) )
		{
		}

		#region GetPropertiesSupported

		/// <summary>
		/// Returns a value indicating whether the <see cref="UltraCalendarLook"/> class supports changing its property values.
		/// </summary>
		/// <param name="context">The ITypeDescriptorContext used to obtain more information about the environment.</param>
		/// <returns>Always false; the property values cannot be changed.</returns>
		public override bool GetPropertiesSupported( System.ComponentModel.ITypeDescriptorContext context )
		{
			// Returning false stops a property grid from expanding this look's properties beneath
			// a property that refers to it, so they cannot be edited in place there.
			return false;
		}

		#endregion //GetPropertiesSupported	
	}
	#endregion //CalendarLookConverter Class
}
