/*
 * Maps OLAP metadata and result objects to an intermediate form of string-keyed dictionaries and
 * object arrays, which JavaScriptSerializer turns into JSON, and maps them back again. Each entity
 * has a stateless singleton mapper deriving from JsonTypeSeriazlierBase, whose Serialize and
 * Deserialize wrap the subclass's ToJsonObject and FromJsonObject around the serializer call.
 * ArrayJsonSerializer applies any such mapper to each item of a list, and nested mappers call it
 * for child collections, as the axis mapper does for tuples. In the mappers here,
 * JsonSerializerUtils does every dictionary access. Fields go under short keys that reading and
 * writing must agree on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;

namespace Infragistics.Olap.Xmla
{
	/// <summary>
	/// Stateless, so one shared instance serves every caller; the element mapper and the
	/// JavaScriptSerializer are passed in on each call rather than stored.
	/// </summary>
	internal class ArrayJsonSerializer
	{
		/// <summary>
		/// Created when the type initializes; the private constructor keeps this the only instance.
		/// </summary>
		static ArrayJsonSerializer _instance = new ArrayJsonSerializer();

		public static ArrayJsonSerializer Instance
		{
			get
			{
				return _instance;
			}
		}

		private ArrayJsonSerializer()
		{ 
		}

		public IList<T> Deserialize<T>(string s, IJsonTypeSerializer<T> jsonSerializer, JavaScriptSerializer serializer)
		{
			// DeserializeObject yields object[] for a JSON array, so a top-level object or scalar
			// makes this cast throw InvalidCastException, and JSON null gives a null array that
			// fails in FromJsonArray.
			object[] obj = (object[])serializer.DeserializeObject(s);
			return FromJsonArray(obj, jsonSerializer);
		}
		public string Serialize<T>(IEnumerable<T> items, IJsonTypeSerializer<T> jsonSerializer, JavaScriptSerializer serializer)
		{
			// Mapping happens first, so the serializer only sees dictionaries, arrays and
			// primitives.
			object[] obj = ToJsonArray(items, jsonSerializer);
			return serializer.Serialize(obj);
		}

		/// <summary>
		/// Maps each element in order with the given mapper, so the list has the same length and
		/// order as arr; an empty array gives an empty list, and a null arr throws at arr.Length.
		/// </summary>
		public IList<T> FromJsonArray<T>(object[] arr, IJsonTypeSerializer<T> jsonSerializer)
		{
			var list = new List<T>();

			for (int i = 0; i < arr.Length; i++)
			{
				var item = arr[i];
				list.Add(jsonSerializer.FromJsonObject(item));
			}

			return list;
		}

		public object[] ToJsonArray<T>(IEnumerable<T> list, IJsonTypeSerializer<T> jsonSerializer)
		{
			// ToArray enumerates the source once and fixes the length, so a lazy sequence is
			// walked a single time and the result array can be sized up front.
			var arr = list.ToArray();

			var retArr = new object[arr.Length];
			for (int i = 0; i < arr.Length; i++)
			{
				retArr[i] = jsonSerializer.ToJsonObject(arr[i]);
			}
			return retArr;
		}
	}

	/// <summary>
	/// Base for the per-entity mappers. Subclasses only define the mapping to and from the
	/// intermediate object, and these two methods add the JSON string step, so the same mapper also
	/// works inside ArrayJsonSerializer and inside nested mappers that need the intermediate form.
	/// </summary>
	internal abstract class JsonTypeSeriazlierBase<T> : IJsonTypeSerializer<T>
	{
		public T Deserialize(string s, JavaScriptSerializer serializer)
		{
			return FromJsonObject(serializer.DeserializeObject(s));
		}

		public string Serialize(T o, JavaScriptSerializer serializer)
		{
			return serializer.Serialize(ToJsonObject(o));
		}

		public abstract T FromJsonObject(object o);
		public abstract object ToJsonObject(T o);
	}

    /// <summary>
    /// Reads and writes an axis as its name under 'n' and its tuples under 't', with each tuple
    /// mapped by TupleJsonTypeSeriazlier.
    /// </summary>
    internal class AxisJsonTypeSeriazlier : JsonTypeSeriazlierBase<Olap.Core.Data.Axis>
	{
		static AxisJsonTypeSeriazlier _instance = new AxisJsonTypeSeriazlier();

		public static AxisJsonTypeSeriazlier Instance
		{
			get
			{
				return _instance;
			}
		}

		private AxisJsonTypeSeriazlier()
		{ 
		}

		public override Olap.Core.Data.Axis FromJsonObject(object o)
		{
			var name = (string)JsonSerializerUtils.GetObjectProperty(o, "n");
			// A missing 't' key throws KeyNotFoundException, and a null 't' becomes a null array
			// that throws in FromJsonArray.
			var tuples = ArrayJsonSerializer.Instance.FromJsonArray((object[])JsonSerializerUtils.GetObjectProperty(o, "t"), TupleJsonTypeSeriazlier.Instance);
			// The member count isn't stored in the JSON; it is rebuilt from the first tuple, which
			// relies on every tuple on the axis having the same number of members. For example,
			// three tuples of two members each give 2, and an axis with no tuples gives 0.
			var numberOfMembers = 0;
			if (tuples.Count > 0)
			{
				numberOfMembers = tuples[0].Members.Count;
			}

			return new Olap.Core.Data.Axis(tuples, numberOfMembers) { Name = name };
		}

		public override object ToJsonObject(Olap.Core.Data.Axis o)
		{
			var temp = ArrayJsonSerializer.Instance.ToJsonArray(o.Tuples, TupleJsonTypeSeriazlier.Instance);
			var obj = JsonSerializerUtils.CreateObject();
			JsonSerializerUtils.SetObjectProperty(obj, "n", o.Name);
			JsonSerializerUtils.SetObjectProperty(obj, "t", temp);

			return obj;
		}
	}

    internal class AxisMemberJsonTypeSeriazlier : JsonTypeSeriazlierBase<Olap.Core.Data.AxisMember>
	{
		static AxisMemberJsonTypeSeriazlier _instance = new AxisMemberJsonTypeSeriazlier();

		public static AxisMemberJsonTypeSeriazlier Instance
		{
			get
			{
				return _instance;
			}
		}

		private AxisMemberJsonTypeSeriazlier()
		{ 
		}

		/// <summary>
		/// DisplayInfo goes through Convert.ToUInt32 because the parsed number comes back boxed as
		/// int, long or decimal rather than uint, and unboxing that to uint would throw.
		/// LevelNumber unboxes directly to int. Properties may be null, since the dictionary getter
		/// passes null through.
		/// </summary>
		public override Olap.Core.Data.AxisMember FromJsonObject(object o)
		{
			var mNames =  new Olap.Core.Data.AxisMember
			{
				HierarchyUniqueName = (string)JsonSerializerUtils.GetObjectProperty(o, "hun"),
				UniqueName = (string)JsonSerializerUtils.GetObjectProperty(o, "un"),
				LevelUniqueName = (string)JsonSerializerUtils.GetObjectProperty(o, "lun"),
				Caption = (string)JsonSerializerUtils.GetObjectProperty(o, "c"),
				LevelNumber = (int)JsonSerializerUtils.GetObjectProperty(o, "ln"),
				DisplayInfo = Convert.ToUInt32(JsonSerializerUtils.GetObjectProperty(o, "di")),
				Properties = JsonSerializerUtils.GetStringDictionaryProperty(o, "p")
			};

			return mNames;
		}

		/// <summary>
		/// Properties is stored as a Dictionary&lt;string, string&gt;, which JavaScriptSerializer
		/// writes as a JSON object; on reading it comes back as Dictionary&lt;string, object&gt;
		/// and is converted.
		/// </summary>
		public override object ToJsonObject(Olap.Core.Data.AxisMember o)
		{
			var obj = JsonSerializerUtils.CreateObject();
			JsonSerializerUtils.SetObjectProperty(obj, "hun", o.HierarchyUniqueName);
			JsonSerializerUtils.SetObjectProperty(obj, "un", o.UniqueName);
			JsonSerializerUtils.SetObjectProperty(obj, "lun", o.LevelUniqueName);
			JsonSerializerUtils.SetObjectProperty(obj, "c", o.Caption);
			JsonSerializerUtils.SetObjectProperty(obj, "ln", o.LevelNumber);
			JsonSerializerUtils.SetObjectProperty(obj, "di", o.DisplayInfo);
			JsonSerializerUtils.SetStringDictionaryProperty(obj, "p", o.Properties);

			return obj;
		}
	}

    internal class CatalogJsonTypeSeriazlier : JsonTypeSeriazlierBase<Olap.Core.Data.Catalog>
	{
		static CatalogJsonTypeSeriazlier _instance = new CatalogJsonTypeSeriazlier();

		public static CatalogJsonTypeSeriazlier Instance
		{
			get
			{
				return _instance;
			}
		}

		private CatalogJsonTypeSeriazlier()
		{ 
		}

		/// <summary>
		/// Every key must be present when reading, because GetObjectProperty throws
		/// KeyNotFoundException on a missing key even where a null value would do.
		/// </summary>
		public override Olap.Core.Data.Catalog FromJsonObject(object o)
		{
			return new Olap.Core.Data.Catalog{
				Caption = (string)JsonSerializerUtils.GetObjectProperty(o, "c"),
				Description = (string)JsonSerializerUtils.GetObjectProperty(o, "d"),
				Name =  (string)JsonSerializerUtils.GetObjectProperty(o, "n"),
				UniqueName = (string)JsonSerializerUtils.GetObjectProperty(o, "un")
			};
		}

		public override object ToJsonObject(Olap.Core.Data.Catalog o)
		{
			var obj = JsonSerializerUtils.CreateObject();
			JsonSerializerUtils.SetObjectProperty(obj, "c", o.Caption);
			JsonSerializerUtils.SetObjectProperty(obj, "d", o.Description);
			JsonSerializerUtils.SetObjectProperty(obj, "n", o.Name);
			JsonSerializerUtils.SetObjectProperty(obj, "un", o.UniqueName);

			return obj;
		}
	}

    internal class CellJsonTypeSeriazlier : JsonTypeSeriazlierBase<Olap.Core.Data.Cell>
	{
		static CellJsonTypeSeriazlier _instance = new CellJsonTypeSeriazlier();

		public static CellJsonTypeSeriazlier Instance
		{
			get
			{
				return _instance;
			}
		}

		private CellJsonTypeSeriazlier()
		{
		}

		/// <summary>
		/// Properties is a string-to-object dictionary, so its values keep whatever types the
		/// parser produced, instead of being converted to strings as in the axis member mapper.
		/// </summary>
		public override Olap.Core.Data.Cell FromJsonObject(object o)
		{
			return new Olap.Core.Data.Cell
			{
				CellOrdinal = (int)JsonSerializerUtils.GetObjectProperty(o, "co"),
				Properties = JsonSerializerUtils.GetObjectDictionaryProperty(o, "p")
			};
		}

		public override object ToJsonObject(Olap.Core.Data.Cell o)
		{
			var obj = JsonSerializerUtils.CreateObject();
			JsonSerializerUtils.SetObjectProperty(obj, "co", o.CellOrdinal);
			JsonSerializerUtils.SetObjectDictionaryProperty(obj, "p", o.Properties);

			return obj;
		}
	}

    internal class CubeJsonTypeSeriazlier : JsonTypeSeriazlierBase<Olap.Core.Data.Cube>
	{
		static CubeJsonTypeSeriazlier _instance = new CubeJsonTypeSeriazlier();

		public static CubeJsonTypeSeriazlier Instance
		{
			get
			{
				return _instance;
			}
		}

		private CubeJsonTypeSeriazlier()
		{ 
		}

		/// <summary>
		/// LastProcessed and LastUpdated rely on JavaScriptSerializer writing DateTime in its own
		/// date format and DeserializeObject turning that back into a DateTime; a null date throws
		/// at the unboxing cast.
		/// </summary>
		public override Olap.Core.Data.Cube FromJsonObject(object o)
		{
			return new Olap.Core.Data.Cube
			{
				Caption = (string)JsonSerializerUtils.GetObjectProperty(o, "c"),
				Description = (string)JsonSerializerUtils.GetObjectProperty(o, "d"),
				Name = (string)JsonSerializerUtils.GetObjectProperty(o, "n"),
				CatalogName = (string)JsonSerializerUtils.GetObjectProperty(o, "cn"),
				CubeType = (Olap.Core.Data.CubeType)JsonSerializerUtils.GetObjectProperty(o, "ct"),
				LastProcessed = (DateTime)JsonSerializerUtils.GetObjectProperty(o, "lp"),
				LastUpdated = (DateTime)JsonSerializerUtils.GetObjectProperty(o, "lu")
			};
		}

		/// <summary>
		/// Each key written here must also be read in FromJsonObject, and the reverse: a key that
		/// is written but not read is dropped, and a key that is read but not written makes reading
		/// throw.
		/// </summary>
		public override object ToJsonObject(Olap.Core.Data.Cube o)
		{
			var obj = JsonSerializerUtils.CreateObject();
			JsonSerializerUtils.SetObjectProperty(obj, "c", o.Caption);
			JsonSerializerUtils.SetObjectProperty(obj, "d", o.Description);
			JsonSerializerUtils.SetObjectProperty(obj, "n", o.Name);
			JsonSerializerUtils.SetObjectProperty(obj, "cn", o.CatalogName);
			JsonSerializerUtils.SetObjectProperty(obj, "ct", o.CubeType);
			JsonSerializerUtils.SetObjectProperty(obj, "lp", o.LastProcessed);
			JsonSerializerUtils.SetObjectProperty(obj, "lu", o.LastUpdated);

			return obj;
		}
	}

    /// <summary>
    /// Round-trips a dimension through the keys c, d, n, un and dt; unlike the cube mapper, it
    /// carries a unique name but no catalog name.
    /// </summary>
    internal class DimensionJsonTypeSeriazlier : JsonTypeSeriazlierBase<Olap.Core.Data.Dimension>
	{
		static DimensionJsonTypeSeriazlier _instance = new DimensionJsonTypeSeriazlier();

		public static DimensionJsonTypeSeriazlier Instance
		{
			get
			{
				return _instance;
			}
		}

		private DimensionJsonTypeSeriazlier()
		{ 
		}

		public override Olap.Core.Data.Dimension FromJsonObject(object o)
		{
			return new Olap.Core.Data.Dimension
			{
				Caption = (string)JsonSerializerUtils.GetObjectProperty(o, "c"),
				Description = (string)JsonSerializerUtils.GetObjectProperty(o, "d"),
				Name = (string)JsonSerializerUtils.GetObjectProperty(o, "n"),
				UniqueName = (string)JsonSerializerUtils.GetObjectProperty(o, "un"),
				DimensionType = (Olap.Core.Data.DimensionType)JsonSerializerUtils.GetObjectProperty(o, "dt")
			};
		}

		public override object ToJsonObject(Olap.Core.Data.Dimension o)
		{
			var obj = JsonSerializerUtils.CreateObject();
			JsonSerializerUtils.SetObjectProperty(obj, "c", o.Caption);
			JsonSerializerUtils.SetObjectProperty(obj, "d", o.Description);
			JsonSerializerUtils.SetObjectProperty(obj, "n", o.Name);
			JsonSerializerUtils.SetObjectProperty(obj, "un", o.UniqueName);
			JsonSerializerUtils.SetObjectProperty(obj, "dt", o.DimensionType);

			return obj;
		}
	}

    /// <summary>
    /// Maps nine fields; the 'dun' key for DimensionUniqueName matches the key used by the level
    /// and measure group dimension mappers.
    /// </summary>
    internal class HierarchyJsonTypeSeriazlier : JsonTypeSeriazlierBase<Olap.Core.Data.Hierarchy>
	{
		static HierarchyJsonTypeSeriazlier _instance = new HierarchyJsonTypeSeriazlier();

		public static HierarchyJsonTypeSeriazlier Instance
		{
			get
			{
				return _instance;
			}
		}

		private HierarchyJsonTypeSeriazlier()
		{ 
		}

		public override Olap.Core.Data.Hierarchy FromJsonObject(object o)
		{
			return new Olap.Core.Data.Hierarchy
			{
				Caption = (string)JsonSerializerUtils.GetObjectProperty(o, "c"),
				Description = (string)JsonSerializerUtils.GetObjectProperty(o, "d"),
				Name = (string)JsonSerializerUtils.GetObjectProperty(o, "n"),
				UniqueName = (string)JsonSerializerUtils.GetObjectProperty(o, "un"),
				AllMember = (string)JsonSerializerUtils.GetObjectProperty(o, "am"),
				DefaultMember = (string)JsonSerializerUtils.GetObjectProperty(o, "dm"),
				DimensionUniqueName = (string)JsonSerializerUtils.GetObjectProperty(o, "dun"),
				HierarchyDisplayFolder = (string)JsonSerializerUtils.GetObjectProperty(o, "hdf"),
				HierarchyOrigin = (Olap.Core.Data.HierarchyOrigin)JsonSerializerUtils.GetObjectProperty(o, "ho")
			};
		}

		public override object ToJsonObject(Olap.Core.Data.Hierarchy o)
		{
			var obj = JsonSerializerUtils.CreateObject();
			JsonSerializerUtils.SetObjectProperty(obj, "c", o.Caption);
			JsonSerializerUtils.SetObjectProperty(obj, "d", o.Description);
			JsonSerializerUtils.SetObjectProperty(obj, "n", o.Name);
			JsonSerializerUtils.SetObjectProperty(obj, "un", o.UniqueName);
			JsonSerializerUtils.SetObjectProperty(obj, "am", o.AllMember);
			JsonSerializerUtils.SetObjectProperty(obj, "dm", o.DefaultMember);
			JsonSerializerUtils.SetObjectProperty(obj, "dun", o.DimensionUniqueName);
			JsonSerializerUtils.SetObjectProperty(obj, "hdf", o.HierarchyDisplayFolder);
			JsonSerializerUtils.SetObjectProperty(obj, "ho", o.HierarchyOrigin);

			return obj;
		}
	}

	/// <summary>
	/// Helpers that treat the intermediate object as a Dictionary&lt;string, object&gt;; each
	/// getter and setter casts its argument to that type, so passing anything else throws
	/// InvalidCastException.
	/// </summary>
	internal static class JsonSerializerUtils
	{
		public static object CreateObject()
		{
			return new Dictionary<string, object>();
		}

		/// <summary>
		/// Uses the indexer, so a missing key throws KeyNotFoundException instead of returning
		/// null; a key that is present with a JSON null returns null.
		/// </summary>
		public static object GetObjectProperty(object o, string property)
		{
			var d = (Dictionary<string, object>)o;
			return d[property];
		}

		/// <summary>
		/// Overwrites an existing key rather than throwing, so setting a key twice keeps the last
		/// value.
		/// </summary>
		public static void SetObjectProperty(object o, string property, object value)
		{
			var d = (Dictionary<string, object>)o;
			d[property] = value;
		}

		/// <summary>
		/// Returns null when the stored value is null; any value that isn't a dictionary throws at
		/// the cast.
		/// </summary>
		public static Dictionary<string, object> GetObjectDictionaryProperty(object o, string property)
		{
			return (Dictionary<string, object>)((Dictionary<string, object>)o)[property];
		}

		public static void SetObjectDictionaryProperty(object o, string property, Dictionary<string, object> value)
		{
			((Dictionary<string, object>)o)[property] = value;
		}

		/// <summary>
		/// The parsed JSON object comes back as Dictionary&lt;string, object&gt;, so a copy is
		/// built with each value cast to string. A non-string value such as a number throws
		/// InvalidCastException, while null values stay null. For example, an object with key 'a'
		/// and string value 'x' becomes a one-entry dictionary mapping a to x.
		/// </summary>
		public static Dictionary<string, string> GetStringDictionaryProperty(object o, string property)
		{
			var d = (Dictionary<string, object>)((Dictionary<string, object>)o)[property];
			if (d == null)
				return null;

			return d.ToDictionary(item => item.Key, item => (string)item.Value);
		}

		/// <summary>
		/// Stores the typed dictionary as it is; the serializer writes it as a JSON object, and the
		/// getter above handles the type it is read back as.
		/// </summary>
		public static void SetStringDictionaryProperty(object o, string property, Dictionary<string, string> value)
		{
			((Dictionary<string, object>)o)[property] = value;
		}
	}

    internal class LevelJsonTypeSeriazlier : JsonTypeSeriazlierBase<Olap.Core.Data.Level>
	{
		static LevelJsonTypeSeriazlier _instance = new LevelJsonTypeSeriazlier();

		public static LevelJsonTypeSeriazlier Instance
		{
			get
			{
				return _instance;
			}
		}

		private LevelJsonTypeSeriazlier()
		{ 
		}

		/// <summary>
		/// Depth, LevelOrigin and MembersCount are unboxed straight to int, so a null or
		/// non-integer value under 'dp', 'lo' or 'mc' throws.
		/// </summary>
		public override Olap.Core.Data.Level FromJsonObject(object o)
		{
			return new Olap.Core.Data.Level
			{
				Caption = (string)JsonSerializerUtils.GetObjectProperty(o, "c"),
				Description = (string)JsonSerializerUtils.GetObjectProperty(o, "d"),
				Name = (string)JsonSerializerUtils.GetObjectProperty(o, "n"),
				UniqueName = (string)JsonSerializerUtils.GetObjectProperty(o, "un"),
				Depth = (int)JsonSerializerUtils.GetObjectProperty(o, "dp"),
				DimensionUniqueName = (string)JsonSerializerUtils.GetObjectProperty(o, "dun"),
				HierarchyUniqueName = (string)JsonSerializerUtils.GetObjectProperty(o, "hun"),
				LevelOrderingProperty = (string)JsonSerializerUtils.GetObjectProperty(o, "lop"),
				LevelOrigin = (int)JsonSerializerUtils.GetObjectProperty(o, "lo"),
				MembersCount = (int)JsonSerializerUtils.GetObjectProperty(o, "mc")
			};
		}

		public override object ToJsonObject(Olap.Core.Data.Level o)
		{
			var obj = JsonSerializerUtils.CreateObject();
			JsonSerializerUtils.SetObjectProperty(obj, "c", o.Caption);
			JsonSerializerUtils.SetObjectProperty(obj, "d", o.Description);
			JsonSerializerUtils.SetObjectProperty(obj, "n", o.Name);
			JsonSerializerUtils.SetObjectProperty(obj, "un", o.UniqueName);
			JsonSerializerUtils.SetObjectProperty(obj, "dp", o.Depth);
			JsonSerializerUtils.SetObjectProperty(obj, "dun", o.DimensionUniqueName);
			JsonSerializerUtils.SetObjectProperty(obj, "hun", o.HierarchyUniqueName);
			JsonSerializerUtils.SetObjectProperty(obj, "lop", o.LevelOrderingProperty);
			JsonSerializerUtils.SetObjectProperty(obj, "lo", o.LevelOrigin);
			JsonSerializerUtils.SetObjectProperty(obj, "mc", o.MembersCount);

			return obj;
		}
	}

	internal class MeasureGroupDimensionJsonTypeSeriazlier : JsonTypeSeriazlierBase<Olap.Core.Data.MeasureGroupDimension>
	{
		static MeasureGroupDimensionJsonTypeSeriazlier _instance = new MeasureGroupDimensionJsonTypeSeriazlier();

		public static MeasureGroupDimensionJsonTypeSeriazlier Instance
		{
			get
			{
				return _instance;
			}
		}

		private MeasureGroupDimensionJsonTypeSeriazlier()
		{ 
		}

		/// <summary>
		/// Reads the cube name from 'cbn', because 'cn' holds the catalog name, as in the measure
		/// group mapper; the two bool fields unbox directly and throw on null.
		/// </summary>
		public override Olap.Core.Data.MeasureGroupDimension FromJsonObject(object o)
		{
			return new Olap.Core.Data.MeasureGroupDimension
			{
				CatalogName = (string)JsonSerializerUtils.GetObjectProperty(o, "cn"),
				CubeName = (string)JsonSerializerUtils.GetObjectProperty(o, "cbn"),
				DimensionCardinality = (Olap.Core.Data.CardinalityType)JsonSerializerUtils.GetObjectProperty(o, "dc"),
				DimensionGranularity = (string)JsonSerializerUtils.GetObjectProperty(o, "dg"),
				DimensionPath = (string)JsonSerializerUtils.GetObjectProperty(o, "dap"),
				DimensionUniqueName = (string)JsonSerializerUtils.GetObjectProperty(o, "dun"),
				IsDimensionVisible = (bool)JsonSerializerUtils.GetObjectProperty(o, "idv"),
				IsFactDimension = (bool)JsonSerializerUtils.GetObjectProperty(o, "iafd"),
				MeasureGroupCardinality = (Olap.Core.Data.CardinalityType)JsonSerializerUtils.GetObjectProperty(o, "mgc"),
				MeasureGroupName = (string)JsonSerializerUtils.GetObjectProperty(o, "mgn")
			};
		}

		public override object ToJsonObject(Olap.Core.Data.MeasureGroupDimension o)
		{
			var obj = JsonSerializerUtils.CreateObject();
			JsonSerializerUtils.SetObjectProperty(obj, "cn", o.CatalogName);
			JsonSerializerUtils.SetObjectProperty(obj, "cbn", o.CubeName);
			JsonSerializerUtils.SetObjectProperty(obj, "dc", o.DimensionCardinality);
			JsonSerializerUtils.SetObjectProperty(obj, "dg", o.DimensionGranularity);
			JsonSerializerUtils.SetObjectProperty(obj, "dap", o.DimensionPath);
			JsonSerializerUtils.SetObjectProperty(obj, "dun", o.DimensionUniqueName);
			JsonSerializerUtils.SetObjectProperty(obj, "idv", o.IsDimensionVisible);
			JsonSerializerUtils.SetObjectProperty(obj, "iafd", o.IsFactDimension);
			JsonSerializerUtils.SetObjectProperty(obj, "mgc", o.MeasureGroupCardinality);
			JsonSerializerUtils.SetObjectProperty(obj, "mgn", o.MeasureGroupName);

			return obj;
		}
	}

	internal class MeasureGroupJsonTypeSeriazlier : JsonTypeSeriazlierBase<Olap.Core.Data.MeasureGroup>
	{
		static MeasureGroupJsonTypeSeriazlier _instance = new MeasureGroupJsonTypeSeriazlier();

		public static MeasureGroupJsonTypeSeriazlier Instance
		{
			get
			{
				return _instance;
			}
		}

		private MeasureGroupJsonTypeSeriazlier()
		{ 
		}

		/// <summary>
		/// Carries name, catalog name and cube name but no unique name, and uses the same 'cn' and
		/// 'cbn' keys as the measure group dimension mapper.
		/// </summary>
		public override Olap.Core.Data.MeasureGroup FromJsonObject(object o)
		{
			return new Olap.Core.Data.MeasureGroup
			{
				Caption = (string)JsonSerializerUtils.GetObjectProperty(o, "c"),
				Description = (string)JsonSerializerUtils.GetObjectProperty(o, "d"),
				Name = (string)JsonSerializerUtils.GetObjectProperty(o, "n"),
				CatalogName = (string)JsonSerializerUtils.GetObjectProperty(o, "cn"),
				CubeName = (string)JsonSerializerUtils.GetObjectProperty(o, "cbn")
			};
		}

		public override object ToJsonObject(Olap.Core.Data.MeasureGroup o)
		{
			var obj = JsonSerializerUtils.CreateObject();
			JsonSerializerUtils.SetObjectProperty(obj, "c", o.Caption);
			JsonSerializerUtils.SetObjectProperty(obj, "d", o.Description);
			JsonSerializerUtils.SetObjectProperty(obj, "n", o.Name);
			JsonSerializerUtils.SetObjectProperty(obj, "cn", o.CatalogName);
			JsonSerializerUtils.SetObjectProperty(obj, "cbn", o.CubeName);

			return obj;
		}
	}
}
