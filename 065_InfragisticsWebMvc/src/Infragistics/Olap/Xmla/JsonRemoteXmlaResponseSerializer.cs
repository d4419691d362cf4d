/*
 * Turns OLAP discovery and query results into JSON strings and back, choosing the element mapping
 * from the RemoteXmlaRequestType that produced the response. Each discover type is handled as a
 * list: ArrayJsonSerializer walks the items, and a per-type singleton maps each one to a key/value
 * object. ExecuteStatement carries a single Result, which goes to its own mapper. Both directions
 * share one JavaScriptSerializer held by the instance. The same type must be passed when
 * serializing and when deserializing, because the type, not the JSON, picks the mapper that reads
 * it.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Collections;

namespace Infragistics.Olap.Xmla
{
	internal class JsonRemoteXmlaResponseSerializer : IRemoteXmlaResponseSerializer
	{
		/// <summary>
		/// Shared by both directions; each call passes it down to the mappers, which only build or
		/// read the intermediate dictionaries and arrays.
		/// </summary>
		private JavaScriptSerializer _serializer;
		public JsonRemoteXmlaResponseSerializer()
		{
			_serializer = new JavaScriptSerializer();
		}

		/// <summary>
		/// The response is cast to the IEnumerable of the entity named by type, so a response whose
		/// runtime type doesn't match throws InvalidCastException at the cast, before any JSON is
		/// written.
		/// </summary>
		public string SerializeResponse(object response, RemoteXmlaRequestType type)
		{
			switch (type)
			{
				case RemoteXmlaRequestType.DiscoverCatalogs:
					return ArrayJsonSerializer.Instance.Serialize((IEnumerable<Olap.Core.Data.Catalog>)response, CatalogJsonTypeSeriazlier.Instance, _serializer);

				case RemoteXmlaRequestType.DiscoverCubes:
					return ArrayJsonSerializer.Instance.Serialize((IEnumerable<Olap.Core.Data.Cube>)response, CubeJsonTypeSeriazlier.Instance, _serializer);

				case RemoteXmlaRequestType.DiscoverDimensions:
					return ArrayJsonSerializer.Instance.Serialize((IEnumerable<Olap.Core.Data.Dimension>)response, DimensionJsonTypeSeriazlier.Instance, _serializer);

				case RemoteXmlaRequestType.DiscoverHierarchies:
					return ArrayJsonSerializer.Instance.Serialize((IEnumerable<Olap.Core.Data.Hierarchy>)response, HierarchyJsonTypeSeriazlier.Instance, _serializer);

				case RemoteXmlaRequestType.DiscoverLevels:
					return ArrayJsonSerializer.Instance.Serialize((IEnumerable<Olap.Core.Data.Level>)response, LevelJsonTypeSeriazlier.Instance, _serializer);

				case RemoteXmlaRequestType.DiscoverMeasures:
					return ArrayJsonSerializer.Instance.Serialize((IEnumerable<Olap.Core.Data.Measure>)response, MeasureJsonTypeSeriazlier.Instance, _serializer);

				case RemoteXmlaRequestType.DiscoverMeasureGroups:
					return ArrayJsonSerializer.Instance.Serialize((IEnumerable<Olap.Core.Data.MeasureGroup>)response, MeasureGroupJsonTypeSeriazlier.Instance, _serializer);

				case RemoteXmlaRequestType.DiscoverMeasureGroupDimensions:
					return ArrayJsonSerializer.Instance.Serialize((IEnumerable<Olap.Core.Data.MeasureGroupDimension>)response, MeasureGroupDimensionJsonTypeSeriazlier.Instance, _serializer);

				case RemoteXmlaRequestType.DiscoverMembers:
					return ArrayJsonSerializer.Instance.Serialize((IEnumerable<Olap.Core.Data.Member>)response, MemberJsonTypeSeriazlier.Instance, _serializer);

				// ExecuteStatement is the only case that writes a single object rather than an
				// array; the response must be a Result.
				case RemoteXmlaRequestType.ExecuteStatement:
					return ResultJsonTypeSeriazlier.Instance.Serialize((Olap.Core.Data.Result)response, _serializer);

				// Reached for any RemoteXmlaRequestType value without its own case; both switches
				// need the same set of cases.
				default:
					throw new Exception("Unknown RemoteXmlaRequestType.");
			}
		}

		/// <summary>
		/// Returns an IList of the entity for discover types and a Result for ExecuteStatement,
		/// boxed as object, so callers cast by the same type they passed in. For the list cases the
		/// string must hold a JSON array, since ArrayJsonSerializer casts the parsed value to
		/// object[].
		/// </summary>
		public object DeserializeResponse(string response, RemoteXmlaRequestType type)
		{
			switch (type)
			{
				case RemoteXmlaRequestType.DiscoverCatalogs:
					return ArrayJsonSerializer.Instance.Deserialize<Olap.Core.Data.Catalog>(response, CatalogJsonTypeSeriazlier.Instance, _serializer);

				case RemoteXmlaRequestType.DiscoverCubes:
					return ArrayJsonSerializer.Instance.Deserialize<Olap.Core.Data.Cube>(response, CubeJsonTypeSeriazlier.Instance, _serializer);

				case RemoteXmlaRequestType.DiscoverDimensions:
					return ArrayJsonSerializer.Instance.Deserialize<Olap.Core.Data.Dimension>(response, DimensionJsonTypeSeriazlier.Instance, _serializer);

				case RemoteXmlaRequestType.DiscoverHierarchies:
					return ArrayJsonSerializer.Instance.Deserialize<Olap.Core.Data.Hierarchy>(response, HierarchyJsonTypeSeriazlier.Instance, _serializer);

				case RemoteXmlaRequestType.DiscoverLevels:
					return ArrayJsonSerializer.Instance.Deserialize<Olap.Core.Data.Level>(response, LevelJsonTypeSeriazlier.Instance, _serializer);

				case RemoteXmlaRequestType.DiscoverMeasures:
					return ArrayJsonSerializer.Instance.Deserialize<Olap.Core.Data.Measure>(response, MeasureJsonTypeSeriazlier.Instance, _serializer);

				case RemoteXmlaRequestType.DiscoverMeasureGroups:
					return ArrayJsonSerializer.Instance.Deserialize<Olap.Core.Data.MeasureGroup>(response, MeasureGroupJsonTypeSeriazlier.Instance, _serializer);

				case RemoteXmlaRequestType.DiscoverMeasureGroupDimensions:
					return ArrayJsonSerializer.Instance.Deserialize<Olap.Core.Data.MeasureGroupDimension>(response, MeasureGroupDimensionJsonTypeSeriazlier.Instance, _serializer);

				case RemoteXmlaRequestType.DiscoverMembers:
					return ArrayJsonSerializer.Instance.Deserialize<Olap.Core.Data.Member>(response, MemberJsonTypeSeriazlier.Instance, _serializer);

				case RemoteXmlaRequestType.ExecuteStatement:
					return ResultJsonTypeSeriazlier.Instance.Deserialize(response, _serializer);
				default:
					throw new Exception("Unknown RemoteXmlaRequestType.");
			}
		}
	}
}
