using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Infragistics.Olap.Core.Data;

namespace Infragistics.Olap.Xmla.Core.Serializer
{
	/// <summary>
	/// Reads the multidimensional data set an Execute returns into a Result: the axes (the slicer
	/// axis left out) with their tuples and members, and the cells by ordinal with their values
	/// typed by xsi:type. A result with an axis without tuples is empty.
	/// </summary>
	internal class XmlaResultSerializer : IXmlTypeSerializer<Result>
	{
		static readonly XNamespace MdDataset = XmlaNamespace.MdDataset;
		static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
		static readonly string[] MemberElements = { "UName", "Caption", "LName", "LNum", "DisplayInfo" };

		public static readonly XmlaResultSerializer Instance = new XmlaResultSerializer();

		public Result Deserialize(XNode node)
		{
			var root = (XElement)node;
			var axes = root.Elements(MdDataset + "Axes").Elements(MdDataset + "Axis")
				.Where(a => (string)a.Attribute("name") != "SlicerAxis")
				.Select(a => ReadAxis(a)).ToList();
			if (axes.Count == 0 || axes.Any(a => a.Tuples.Count == 0))
				return new Result { IsEmpty = true };

			var result = new Result { Axes = axes };
			foreach (XElement cell in root.Elements(MdDataset + "CellData").Elements(MdDataset + "Cell"))
			{
				var item = new Cell { CellOrdinal = int.Parse((string)cell.Attribute("CellOrdinal"), CultureInfo.InvariantCulture) };
				foreach (XElement property in cell.Elements())
					item.Properties[property.Name.LocalName] = ReadValue(property);
				result.Cells.Add(item);
			}
			return result;
		}

		static Axis ReadAxis(XElement axis)
		{
			var tuples = axis.Elements(MdDataset + "Tuples").Elements(MdDataset + "Tuple")
				.Select(t => new Tuple(t.Elements(MdDataset + "Member").Select(m => ReadMember(m)).ToList())).ToList();
			return new Axis(tuples, tuples.Count > 0 ? tuples[0].Members.Count : 0) { Name = (string)axis.Attribute("name") };
		}

		static AxisMember ReadMember(XElement member)
		{
			return new AxisMember
			{
				HierarchyUniqueName = (string)member.Attribute("Hierarchy"),
				UniqueName = (string)member.Element(MdDataset + "UName"),
				Caption = (string)member.Element(MdDataset + "Caption"),
				LevelUniqueName = (string)member.Element(MdDataset + "LName"),
				LevelNumber = (int)member.Element(MdDataset + "LNum"),
				DisplayInfo = (uint)member.Element(MdDataset + "DisplayInfo"),
				// Other elements are the member properties the statement asked for.
				Properties = member.Elements().Where(e => !MemberElements.Contains(e.Name.LocalName))
					.ToDictionary(e => e.Name.LocalName, e => e.Value),
			};
		}

		static object ReadValue(XElement value)
		{
			switch ((string)value.Attribute(Xsi + "type"))
			{
				case "xsd:double":
					return XmlConvert.ToDouble(value.Value);
				case "xsd:int":
					return XmlConvert.ToInt32(value.Value);
				case "xsd:long":
					return XmlConvert.ToInt64(value.Value);
				default:
					return value.Value;
			}
		}
	}
}
