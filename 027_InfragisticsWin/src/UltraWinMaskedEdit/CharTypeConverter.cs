namespace Infragistics.Win.UltraWinMaskedEdit
{
	using System.ComponentModel;
	using System.Globalization;
    
	/// <summary>
	/// CharTypeConverter class which coutains the char type converter related methods.
	/// </summary>
	public class CharTypeConverter : System.ComponentModel.CharConverter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CharTypeConverter"/> class.
		/// </summary>
		public CharTypeConverter()
		{
		}

		#region ConvertFrom

		/// <summary>
		/// Converts from.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="culture">The culture.</param>
		/// <param name="value">The value.</param>
		/// <returns></returns>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{          
			// A one char string gives that char directly; any other input, including an empty
			// string, goes to the base CharConverter.
			if (value is string)
			{
				string s = (string)value;
				if (s.Length == 1)
				{
					return s[0];
				}
			}
			return base.ConvertFrom(context, culture, value);
		} 
		#endregion //ConvertFrom
	}
}
