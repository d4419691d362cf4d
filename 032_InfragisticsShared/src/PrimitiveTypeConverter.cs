using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;

namespace Infragistics.Shared
{
	/// <summary>
	/// Converter of an <see cref="object"/> property that holds a primitive value (a number, a
	/// boolean, a date or a string): text typed in a property grid becomes the first of those
	/// types it reads as, and a value shows as its text.
	/// </summary>
	public class PrimitiveTypeConverter : TypeConverter
	{
		/// <summary>Text can be converted.</summary>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		/// <summary>
		/// Empty text gives null; otherwise a boolean, an integer, a decimal number or a date when
		/// the text reads as one, else the text itself.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string text = value as string;
			if (text == null)
				return base.ConvertFrom(context, culture, value);

			text = text.Trim();
			if (text.Length == 0)
				return null;

			culture = culture ?? CultureInfo.CurrentCulture;
			bool b;
			int i;
			double d;
			DateTime date;
			if (bool.TryParse(text, out b))
				return b;
			if (int.TryParse(text, NumberStyles.Integer, culture, out i))
				return i;
			if (double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, culture, out d))
				return d;
			if (DateTime.TryParse(text, culture, DateTimeStyles.None, out date))
				return date;
			return text;
		}

		/// <summary>A value shows as its text in the culture given.</summary>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				if (value == null || value is DBNull)
					return string.Empty;
				IFormattable formattable = value as IFormattable;
				return formattable != null ? formattable.ToString(null, culture) : value.ToString();
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// Editor of an <see cref="object"/> property that holds a primitive value: the value is typed
	/// as text in the property grid and read by <see cref="PrimitiveTypeConverter"/>.
	/// </summary>
	public class PrimitiveTypeUITypeEditor : UITypeEditor
	{
		/// <summary>No drop-down or dialog: the text box of the grid edits the value.</summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.None;
		}
	}
}
