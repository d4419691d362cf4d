using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace Infragistics.Olap.Xmla.Core.Serializer
{
	/// <summary>
	/// Reads one row of an XMLA schema rowset into a typed object: each column listed is set into
	/// the properties it is listed with (numbers and enum codes in invariant form, dates as XML
	/// dates); other columns are skipped.
	/// </summary>
	internal class XmlaRowsetSerializer<T> : IXmlTypeSerializer<T> where T : new()
	{
		readonly List<KeyValuePair<string, PropertyInfo[]>> _columns = new List<KeyValuePair<string, PropertyInfo[]>>();

		/// <summary>
		/// The rowset's columns, each with the properties it fills (the first one holds its value).
		/// </summary>
		public IList<KeyValuePair<string, PropertyInfo[]>> Columns
		{
			get { return this._columns; }
		}

		public XmlaRowsetSerializer<T> Column(string column, params string[] properties)
		{
			this._columns.Add(new KeyValuePair<string, PropertyInfo[]>(column, properties.Select(p => typeof(T).GetProperty(p)).ToArray()));
			return this;
		}

		public T Deserialize(XNode node)
		{
			var row = (XElement)node;
			T item = new T();
			foreach (var column in this._columns)
			{
				XElement cell = row.Elements().FirstOrDefault(e => e.Name.LocalName == column.Key);
				if (cell == null)
					continue;
				foreach (PropertyInfo property in column.Value)
					property.SetValue(item, FromText(cell.Value, property.PropertyType), null);
			}
			return item;
		}

		static object FromText(string text, Type type)
		{
			if (type == typeof(string))
				return text;
			if (type.IsEnum)
				return Enum.ToObject(type, int.Parse(text, CultureInfo.InvariantCulture));
			if (type == typeof(bool))
				return XmlConvert.ToBoolean(text);
			if (type == typeof(DateTime))
				return XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
			return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}
	}
}
