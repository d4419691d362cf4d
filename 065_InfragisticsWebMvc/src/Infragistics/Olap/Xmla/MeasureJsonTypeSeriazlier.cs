/*
 * Converts OLAP Measure objects to and from loosely typed JSON objects through
 * JsonSerializerUtils, storing each property under a short key. One shared instance is exposed
 * through Instance, and the private constructor keeps it the only one.
 */
using Infragistics.Shared;
using Infragistics.Olap.Core.Data;

namespace Infragistics.Olap.Xmla
{
	internal class MeasureJsonTypeSeriazlier : JsonTypeSeriazlierBase<Measure>
	{
		private static MeasureJsonTypeSeriazlier _instance = new MeasureJsonTypeSeriazlier();
		private MeasureJsonTypeSeriazlier()
		{
		}

		public static MeasureJsonTypeSeriazlier Instance
		{
			get { return _instance; }
		}

		/// <summary>
		/// Reads each key back into the matching property; the casts require the stored values to
		/// already be strings and an AggregatorType, otherwise an InvalidCastException is thrown.
		/// </summary>
		public override Measure FromJsonObject(object o)
		{
			Measure res = new Measure()
			{
				Caption = (string)JsonSerializerUtils.GetObjectProperty(o, "c"),
				Description = (string)JsonSerializerUtils.GetObjectProperty(o, "d"),
				Name = (string)JsonSerializerUtils.GetObjectProperty(o, "n"),
				UniqueName = (string)JsonSerializerUtils.GetObjectProperty(o, "un"),
				AggregatorType = (AggregatorType)JsonSerializerUtils.GetObjectProperty(o, "at"),
				DefaultFormatString = (string)JsonSerializerUtils.GetObjectProperty(o, "dfs"),
				MeasureDisplayFolder = (string)JsonSerializerUtils.GetObjectProperty(o, "mdf"),
				MeasureGroupName = (string)JsonSerializerUtils.GetObjectProperty(o, "mgn")
			};

			return res;
		}

		/// <summary>
		/// Writes the same eight keys that FromJsonObject reads, so a key renamed here must be
		/// renamed there too.
		/// </summary>
		public override object ToJsonObject(Measure o)
		{
			object obj = JsonSerializerUtils.CreateObject();
			JsonSerializerUtils.SetObjectProperty(obj, "c", o.Caption);
			JsonSerializerUtils.SetObjectProperty(obj, "d", o.Description);
			JsonSerializerUtils.SetObjectProperty(obj, "n", o.Name);
			JsonSerializerUtils.SetObjectProperty(obj, "un", o.UniqueName);
			JsonSerializerUtils.SetObjectProperty(obj, "at", o.AggregatorType);
			JsonSerializerUtils.SetObjectProperty(obj, "dfs", o.DefaultFormatString);
			JsonSerializerUtils.SetObjectProperty(obj, "mdf", o.MeasureDisplayFolder);
			JsonSerializerUtils.SetObjectProperty(obj, "mgn", o.MeasureGroupName);
			return obj;
		}
	}
}
