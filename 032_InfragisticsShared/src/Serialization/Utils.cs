using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;

namespace Infragistics.Shared.Serialization
{
	/// <summary>
	/// Helpers the objects use in their ISerializable code: values whose type converts to and from
	/// an invariant string are written as that string, others as the object itself.
	/// </summary>
	public static class Utils
	{
		/// <summary>
		/// Adds <paramref name="value"/> under <paramref name="name"/>; a value whose converter
		/// round-trips through an invariant string (not a primitive or string) is added as that string.
		/// </summary>
		public static void SerializeProperty(SerializationInfo info, string name, object value)
		{
			if (value != null && !(value is string) && !value.GetType().IsPrimitive && !(value is Enum))
			{
				TypeConverter converter = TypeDescriptor.GetConverter(value.GetType());
				if (converter != null && converter.CanConvertTo(typeof(string)) && converter.CanConvertFrom(typeof(string)))
				{
					string text = converter.ConvertToInvariantString(value);
					if (text != null)
					{
						info.AddValue(name, text);
						return;
					}
				}
			}
			info.AddValue(name, value);
		}

		/// <summary>
		/// Adds <paramref name="value"/> under <paramref name="name"/> as the object itself.
		/// </summary>
		public static void SerializeObjectProperty(SerializationInfo info, string name, object value)
		{
			info.AddValue(name, value);
		}

		/// <summary>
		/// The value of <paramref name="entry"/> as <paramref name="type"/> (converted from the string
		/// SerializeProperty may have written), or <paramref name="defaultValue"/> when it can't be.
		/// </summary>
		public static object DeserializeProperty(SerializationEntry entry, Type type, object defaultValue)
		{
			return ConvertValue(entry.Value, type, defaultValue);
		}

		/// <summary>The value of <paramref name="entry"/> as it was written.</summary>
		public static object DeserializeObjectProperty(SerializationEntry entry)
		{
			return entry.Value;
		}

		/// <summary>
		/// <paramref name="value"/> as <paramref name="type"/>: as it is when it already is one,
		/// else through the type's converter (invariant culture) or IConvertible; else
		/// <paramref name="defaultValue"/>.
		/// </summary>
		public static object ConvertValue(object value, Type type, object defaultValue)
		{
			if (value == null)
				return defaultValue;

			if (type == null || type.IsInstanceOfType(value))
				return value;

			try
			{
				string text = value as string;
				if (text != null)
				{
					if (type.IsEnum)
						return Enum.Parse(type, text, true);

					TypeConverter converter = TypeDescriptor.GetConverter(type);
					if (converter != null && converter.CanConvertFrom(typeof(string)))
						return converter.ConvertFromInvariantString(text);
				}

				if (type.IsEnum)
					return Enum.ToObject(type, value);

				if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
					return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
			}
			catch (Exception)
			{
			}
			return defaultValue;
		}

		/// <summary>True when <paramref name="value"/> is null or of a serializable type.</summary>
		public static bool IsSafelySerializable(object value)
		{
			return value == null || value.GetType().IsSerializable;
		}
	}
}
