using System;
using System.ComponentModel;
using System.Globalization;

namespace Infragistics.Win
{
	/// <summary>
	/// Converts values to the data type that a value is kept in.
	/// </summary>
	public class ValueConstraint
	{
		/// <summary>
		/// Converts the value to the data type: null and DBNull stay as they are (DBNull when the
		/// type is DBNull), text is parsed with the format provider, other values go through
		/// IConvertible or the type's converter. Returns null when the value can't be converted.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="dataType">The type to convert to.</param>
		/// <param name="formatProvider">The culture or format to parse with; null for the current culture.</param>
		/// <param name="format">The format of the text; not needed to parse.</param>
		public static object ValueToDataValue( object value, Type dataType, IFormatProvider formatProvider, string format )
		{
			if ( null == dataType || typeof( DBNull ) == dataType )
				return null == value ? DBNull.Value : value;

			if ( null == value || value is DBNull )
				return value;

			Type type = Nullable.GetUnderlyingType( dataType ) ?? dataType;

			if ( type.IsInstanceOfType( value ) )
				return value;

			if ( null == formatProvider )
				formatProvider = CultureInfo.CurrentCulture;

			try
			{
				if ( type.IsEnum )
				{
					if ( value is string )
						return Enum.Parse( type, (string)value, true );

					return Enum.ToObject( type, value );
				}

				if ( value is IConvertible && typeof( IConvertible ).IsAssignableFrom( type ) )
					return Convert.ChangeType( value, type, formatProvider );

				TypeConverter converter = TypeDescriptor.GetConverter( type );
				if ( null != converter && converter.CanConvertFrom( value.GetType() ) )
					return converter.ConvertFrom( null, formatProvider as CultureInfo ?? CultureInfo.CurrentCulture, value );
			}
			catch ( FormatException )
			{
			}
			catch ( InvalidCastException )
			{
			}
			catch ( OverflowException )
			{
			}
			catch ( ArgumentException )
			{
			}

			return null;
		}
	}
}
