/*
 * Converts an OLAP Tuple to and from a JSON object that holds only its member list under "m". Each
 * member is handled by AxisMemberJsonTypeSeriazlier through ArrayJsonSerializer.
 */
using System.Collections.Generic;
using Infragistics.Shared;
using Infragistics.Olap.Core.Data;

namespace Infragistics.Olap.Xmla
{
	internal class TupleJsonTypeSeriazlier : JsonTypeSeriazlierBase<Tuple>
	{
		private static TupleJsonTypeSeriazlier _instance = new TupleJsonTypeSeriazlier();
		private TupleJsonTypeSeriazlier()
		{
		}

		public static TupleJsonTypeSeriazlier Instance
		{
			get { return _instance; }
		}

		/// <summary>
		/// The members must be read first because a Tuple is built from its member list in the
		/// constructor rather than by setting properties.
		/// </summary>
		public override Tuple FromJsonObject(object o)
		{
			IList<AxisMember> members = ArrayJsonSerializer.Instance.FromJsonArray(
				(object[])JsonSerializerUtils.GetObjectProperty(o, "m"),
				AxisMemberJsonTypeSeriazlier.Instance);

			Tuple res = new Tuple(members);

			return res;
		}

		public override object ToJsonObject(Tuple o)
		{
			object[] members = ArrayJsonSerializer.Instance.ToJsonArray(o.Members, AxisMemberJsonTypeSeriazlier.Instance);

			object obj = JsonSerializerUtils.CreateObject();
			JsonSerializerUtils.SetObjectProperty(obj, "m", members);
			return obj;
		}
	}
}
