using System;

namespace Infragistics.Win
{
	/// <summary>
	/// Helpers for values that go to and from data sources.
	/// </summary>
	internal static class DataBindingUtils
	{
		/// <summary>
		/// True for the types a data source column holds as they are: the primitive types,
		/// string, decimal, DateTime, DateTimeOffset, TimeSpan, Guid, byte[], enums and their
		/// nullable forms.
		/// </summary>
		internal static bool IsKnownType(Type type)
		{
			if (type == null)
				return false;

			type = Nullable.GetUnderlyingType(type) ?? type;
			return type.IsPrimitive || type.IsEnum ||
				type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) ||
				type == typeof(DateTimeOffset) || type == typeof(TimeSpan) || type == typeof(Guid) ||
				type == typeof(byte[]);
		}
	}
}
