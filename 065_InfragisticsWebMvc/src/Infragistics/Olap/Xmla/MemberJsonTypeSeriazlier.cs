/*
 * Converts OLAP Member objects to and from loosely typed JSON objects through JsonSerializerUtils,
 * mapping fifteen properties onto short keys. A single shared instance is exposed through
 * Instance, and the private constructor prevents any others.
 */
using Infragistics.Shared;
using Infragistics.Olap.Core.Data;

namespace Infragistics.Olap.Xmla
{
	internal class MemberJsonTypeSeriazlier : JsonTypeSeriazlierBase<Member>
	{
		/// <summary>
		/// Created once by the static initializer and shared by every caller.
		/// </summary>
		private static MemberJsonTypeSeriazlier _instance = new MemberJsonTypeSeriazlier();
		private MemberJsonTypeSeriazlier()
		{
		}

		public static MemberJsonTypeSeriazlier Instance
		{
			get { return _instance; }
		}

		/// <summary>
		/// The (int) casts on "cc", "ld" and "pl" unbox, so each value must be a boxed int: a null
		/// throws NullReferenceException and a boxed long or double throws InvalidCastException.
		/// Only "s" is read as int?, so a null there becomes a null Scope.
		/// </summary>
		public override Member FromJsonObject(object o)
		{
			Member res = new Member()
			{
				Caption = (string)JsonSerializerUtils.GetObjectProperty(o, "c"),
				Description = (string)JsonSerializerUtils.GetObjectProperty(o, "d"),
				Name = (string)JsonSerializerUtils.GetObjectProperty(o, "n"),
				UniqueName = (string)JsonSerializerUtils.GetObjectProperty(o, "un"),
				CatalogName = (string)JsonSerializerUtils.GetObjectProperty(o, "cn"),
				ChildrenCardinality = (int)JsonSerializerUtils.GetObjectProperty(o, "cc"),
				CubeName = (string)JsonSerializerUtils.GetObjectProperty(o, "cbn"),
				DimensionUniqueName = (string)JsonSerializerUtils.GetObjectProperty(o, "dun"),
				HierarchyUniqueName = (string)JsonSerializerUtils.GetObjectProperty(o, "hun"),
				LevelDepth = (int)JsonSerializerUtils.GetObjectProperty(o, "ld"),
				LevelUniqueName = (string)JsonSerializerUtils.GetObjectProperty(o, "lun"),
				MemberType = (MemberType)JsonSerializerUtils.GetObjectProperty(o, "mt"),
				ParentLevel = (int)JsonSerializerUtils.GetObjectProperty(o, "pl"),
				ParentUniqueName = (string)JsonSerializerUtils.GetObjectProperty(o, "pun"),
				Scope = (int?)JsonSerializerUtils.GetObjectProperty(o, "s")
			};

			return res;
		}

		/// <summary>
		/// Writes the same fifteen keys FromJsonObject reads, so both methods must change together.
		/// Scope is the only integer property that can be null here, which matches its nullable
		/// read.
		/// </summary>
		public override object ToJsonObject(Member o)
		{
			object obj = JsonSerializerUtils.CreateObject();
			JsonSerializerUtils.SetObjectProperty(obj, "c", o.Caption);
			JsonSerializerUtils.SetObjectProperty(obj, "d", o.Description);
			JsonSerializerUtils.SetObjectProperty(obj, "n", o.Name);
			JsonSerializerUtils.SetObjectProperty(obj, "un", o.UniqueName);
			JsonSerializerUtils.SetObjectProperty(obj, "cn", o.CatalogName);
			JsonSerializerUtils.SetObjectProperty(obj, "cc", o.ChildrenCardinality);
			JsonSerializerUtils.SetObjectProperty(obj, "cbn", o.CubeName);
			JsonSerializerUtils.SetObjectProperty(obj, "dun", o.DimensionUniqueName);
			JsonSerializerUtils.SetObjectProperty(obj, "hun", o.HierarchyUniqueName);
			JsonSerializerUtils.SetObjectProperty(obj, "ld", o.LevelDepth);
			JsonSerializerUtils.SetObjectProperty(obj, "lun", o.LevelUniqueName);
			JsonSerializerUtils.SetObjectProperty(obj, "mt", o.MemberType);
			JsonSerializerUtils.SetObjectProperty(obj, "pl", o.ParentLevel);
			JsonSerializerUtils.SetObjectProperty(obj, "pun", o.ParentUniqueName);
			JsonSerializerUtils.SetObjectProperty(obj, "s", o.Scope);
			return obj;
		}
	}
}
