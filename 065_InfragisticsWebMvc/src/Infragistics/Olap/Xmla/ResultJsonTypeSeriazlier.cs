/*
 * Converts an OLAP Result to and from a loosely typed JSON object, handing the axis and cell
 * arrays to ArrayJsonSerializer with the axis and cell serializers. An empty result is written as
 * just its "ie" flag.
 */
using System.Collections.Generic;
using Infragistics.Shared;
using Infragistics.Olap.Core.Data;

namespace Infragistics.Olap.Xmla
{
	internal class ResultJsonTypeSeriazlier : JsonTypeSeriazlierBase<Result>
	{
		private static ResultJsonTypeSeriazlier _instance = new ResultJsonTypeSeriazlier();

		private ResultJsonTypeSeriazlier()
		{
		}

		public static ResultJsonTypeSeriazlier Instance
		{
			get { return _instance; }
		}

		public override Result FromJsonObject(object o)
		{
			// The "ie" flag is read first and must be present as a boolean. When it is true, "a"
			// and "c" are never read, which matches ToJsonObject omitting them for empty results.
			bool isEmpty = (bool)JsonSerializerUtils.GetObjectProperty(o, "ie");
			if (isEmpty)
			{
				return new Result() { IsEmpty = true };
			}

			IList<Axis> axes = ArrayJsonSerializer.Instance.FromJsonArray(
				(object[])JsonSerializerUtils.GetObjectProperty(o, "a"),
				AxisJsonTypeSeriazlier.Instance);
			IList<Cell> cells = ArrayJsonSerializer.Instance.FromJsonArray(
				(object[])JsonSerializerUtils.GetObjectProperty(o, "c"),
				CellJsonTypeSeriazlier.Instance);

			Result ret = new Result()
			{
				Axes = axes,
				Cells = cells
			};

			return ret;
		}

		public override object ToJsonObject(Result o)
		{
			object item = JsonSerializerUtils.CreateObject();
			JsonSerializerUtils.SetObjectProperty(item, "ie", o.IsEmpty);
			if (! o.IsEmpty)
			{
				object[] axes = ArrayJsonSerializer.Instance.ToJsonArray(o.Axes, AxisJsonTypeSeriazlier.Instance);
				object[] cells = ArrayJsonSerializer.Instance.ToJsonArray(o.Cells, CellJsonTypeSeriazlier.Instance);
				JsonSerializerUtils.SetObjectProperty(item, "a", axes);
				JsonSerializerUtils.SetObjectProperty(item, "c", cells);
			}

			return item;
		}
	}
}
