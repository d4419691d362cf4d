using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace Infragistics.Olap.Xmla
{
    /// <summary>
    /// JSON form of the remote requests and of their responses, with the same short keys as the
    /// RemoteXmlaRequest serializers ("t", "p", "r", "par", "s") and the element serializers of
    /// JsonTypeSeriazlier.cs.
    /// </summary>
    internal class JsonRemoteRequestSerializer : IRemoteRequestSerializer, IRemoteResponseSerializer
    {
        private JavaScriptSerializer _serializer;

        public JsonRemoteRequestSerializer()
        {
            _serializer = new JavaScriptSerializer();
            // Lifts the serializer's default maximum JSON length, which would otherwise make
            // Serialize and DeserializeObject throw on large discover or cell-set responses.
            _serializer.MaxJsonLength = int.MaxValue;
        }

        public string SerializeRequest(RemoteRequest request)
        {
            object obj = JsonSerializerUtils.CreateObject();
            // The type goes out as its integer value and DeserializeRequest casts it back, so the
            // numbers of RemoteRequestType are part of the wire format: renumbering the enum
            // breaks requests between the two ends.
            JsonSerializerUtils.SetObjectProperty(obj, "t", (int)request.Type);
            JsonSerializerUtils.SetStringDictionaryProperty(obj, "p", request.Properties);
            JsonSerializerUtils.SetStringDictionaryProperty(obj, "r", request.Restrictions);
            JsonSerializerUtils.SetStringDictionaryProperty(obj, "par", request.Parameters);
            JsonSerializerUtils.SetObjectProperty(obj, "s", request.Statement);
            return _serializer.Serialize(obj);
        }

        public RemoteRequest DeserializeRequest(string request)
        {
            // The unboxing cast of "t" below needs the property to come back as a boxed int; any
            // other boxed type throws InvalidCastException.
            object o = _serializer.DeserializeObject(request);
            return new RemoteRequest
            {
                Type = (RemoteRequestType)(int)JsonSerializerUtils.GetObjectProperty(o, "t"),
                Properties = JsonSerializerUtils.GetStringDictionaryProperty(o, "p"),
                Restrictions = JsonSerializerUtils.GetStringDictionaryProperty(o, "r"),
                Parameters = JsonSerializerUtils.GetStringDictionaryProperty(o, "par"),
                Statement = (string)JsonSerializerUtils.GetObjectProperty(o, "s")
            };
        }

        public string SerializeResponse(object response, RemoteRequestType type)
        {
            // The type chooses both the cast of response and the element serializer, so a response
            // whose runtime type does not match throws InvalidCastException. DeserializeResponse
            // must be given the same type the response was serialized with.
            switch (type)
            {
                case RemoteRequestType.DiscoverCatalogs:
                    return ArrayJsonSerializer.Instance.Serialize((IEnumerable<Olap.Core.Data.Catalog>)response, CatalogJsonTypeSeriazlier.Instance, _serializer);
                case RemoteRequestType.DiscoverCubes:
                    return ArrayJsonSerializer.Instance.Serialize((IEnumerable<Olap.Core.Data.Cube>)response, CubeJsonTypeSeriazlier.Instance, _serializer);
                case RemoteRequestType.DiscoverDimensions:
                    return ArrayJsonSerializer.Instance.Serialize((IEnumerable<Olap.Core.Data.Dimension>)response, DimensionJsonTypeSeriazlier.Instance, _serializer);
                case RemoteRequestType.DiscoverHierarchies:
                    return ArrayJsonSerializer.Instance.Serialize((IEnumerable<Olap.Core.Data.Hierarchy>)response, HierarchyJsonTypeSeriazlier.Instance, _serializer);
                case RemoteRequestType.DiscoverLevels:
                    return ArrayJsonSerializer.Instance.Serialize((IEnumerable<Olap.Core.Data.Level>)response, LevelJsonTypeSeriazlier.Instance, _serializer);
                case RemoteRequestType.DiscoverMeasures:
                    return ArrayJsonSerializer.Instance.Serialize((IEnumerable<Olap.Core.Data.Measure>)response, MeasureJsonTypeSeriazlier.Instance, _serializer);
                case RemoteRequestType.DiscoverMeasureGroups:
                    return ArrayJsonSerializer.Instance.Serialize((IEnumerable<Olap.Core.Data.MeasureGroup>)response, MeasureGroupJsonTypeSeriazlier.Instance, _serializer);
                case RemoteRequestType.DiscoverMeasureGroupDimensions:
                    return ArrayJsonSerializer.Instance.Serialize((IEnumerable<Olap.Core.Data.MeasureGroupDimension>)response, MeasureGroupDimensionJsonTypeSeriazlier.Instance, _serializer);
                case RemoteRequestType.DiscoverMembers:
                    return ArrayJsonSerializer.Instance.Serialize((IEnumerable<Olap.Core.Data.Member>)response, MemberJsonTypeSeriazlier.Instance, _serializer);
                case RemoteRequestType.DiscoverKpis:
                    return ArrayJsonSerializer.Instance.Serialize((IEnumerable<Olap.Core.Data.Kpi>)response, KpiJsonTypeSeriazlier.Instance, _serializer);
                case RemoteRequestType.ExecuteStatement:
                    // ExecuteStatement is the only type whose payload is a single Result rather
                    // than an array of elements.
                    return ResultJsonTypeSeriazlier.Instance.Serialize((Olap.Core.Data.Result)response, _serializer);
                default:
                    throw new Exception("Unknown RemoteRequestType.");
            }
        }

        public object DeserializeResponse(string response, RemoteRequestType type)
        {
            // Mirrors SerializeResponse case for case. A type added to one switch must be added to
            // the other, or it falls to the exception.
            switch (type)
            {
                case RemoteRequestType.DiscoverCatalogs:
                    return ArrayJsonSerializer.Instance.Deserialize<Olap.Core.Data.Catalog>(response, CatalogJsonTypeSeriazlier.Instance, _serializer);
                case RemoteRequestType.DiscoverCubes:
                    return ArrayJsonSerializer.Instance.Deserialize<Olap.Core.Data.Cube>(response, CubeJsonTypeSeriazlier.Instance, _serializer);
                case RemoteRequestType.DiscoverDimensions:
                    return ArrayJsonSerializer.Instance.Deserialize<Olap.Core.Data.Dimension>(response, DimensionJsonTypeSeriazlier.Instance, _serializer);
                case RemoteRequestType.DiscoverHierarchies:
                    return ArrayJsonSerializer.Instance.Deserialize<Olap.Core.Data.Hierarchy>(response, HierarchyJsonTypeSeriazlier.Instance, _serializer);
                case RemoteRequestType.DiscoverLevels:
                    return ArrayJsonSerializer.Instance.Deserialize<Olap.Core.Data.Level>(response, LevelJsonTypeSeriazlier.Instance, _serializer);
                case RemoteRequestType.DiscoverMeasures:
                    return ArrayJsonSerializer.Instance.Deserialize<Olap.Core.Data.Measure>(response, MeasureJsonTypeSeriazlier.Instance, _serializer);
                case RemoteRequestType.DiscoverMeasureGroups:
                    return ArrayJsonSerializer.Instance.Deserialize<Olap.Core.Data.MeasureGroup>(response, MeasureGroupJsonTypeSeriazlier.Instance, _serializer);
                case RemoteRequestType.DiscoverMeasureGroupDimensions:
                    return ArrayJsonSerializer.Instance.Deserialize<Olap.Core.Data.MeasureGroupDimension>(response, MeasureGroupDimensionJsonTypeSeriazlier.Instance, _serializer);
                case RemoteRequestType.DiscoverMembers:
                    return ArrayJsonSerializer.Instance.Deserialize<Olap.Core.Data.Member>(response, MemberJsonTypeSeriazlier.Instance, _serializer);
                case RemoteRequestType.DiscoverKpis:
                    return ArrayJsonSerializer.Instance.Deserialize<Olap.Core.Data.Kpi>(response, KpiJsonTypeSeriazlier.Instance, _serializer);
                case RemoteRequestType.ExecuteStatement:
                    return ResultJsonTypeSeriazlier.Instance.Deserialize(response, _serializer);
                default:
                    throw new Exception("Unknown RemoteRequestType.");
            }
        }
    }

    /// <summary>
    /// Key map: c, d, n, un, mgn = MeasureGroupName, v/g/s/t = the Value, Goal, Status and Trend
    /// expressions.
    /// </summary>
    internal class KpiJsonTypeSeriazlier : JsonTypeSeriazlierBase<Olap.Core.Data.Kpi>
    {
        static KpiJsonTypeSeriazlier _instance = new KpiJsonTypeSeriazlier();

        public static KpiJsonTypeSeriazlier Instance
        {
            get { return _instance; }
        }

        private KpiJsonTypeSeriazlier()
        {
        }

        /// <summary>
        /// The keys must match ToJsonObject exactly. "s" and "t" here are Status and Trend,
        /// unrelated to the "s" and "t" of a request.
        /// </summary>
        public override Olap.Core.Data.Kpi FromJsonObject(object o)
        {
            return new Olap.Core.Data.Kpi
            {
                Caption = (string)JsonSerializerUtils.GetObjectProperty(o, "c"),
                Description = (string)JsonSerializerUtils.GetObjectProperty(o, "d"),
                Name = (string)JsonSerializerUtils.GetObjectProperty(o, "n"),
                UniqueName = (string)JsonSerializerUtils.GetObjectProperty(o, "un"),
                MeasureGroupName = (string)JsonSerializerUtils.GetObjectProperty(o, "mgn"),
                Value = (string)JsonSerializerUtils.GetObjectProperty(o, "v"),
                Goal = (string)JsonSerializerUtils.GetObjectProperty(o, "g"),
                Status = (string)JsonSerializerUtils.GetObjectProperty(o, "s"),
                Trend = (string)JsonSerializerUtils.GetObjectProperty(o, "t")
            };
        }

        /// <summary>
        /// Every property is written, including null ones, so FromJsonObject meets the same set of
        /// keys.
        /// </summary>
        public override object ToJsonObject(Olap.Core.Data.Kpi o)
        {
            var obj = JsonSerializerUtils.CreateObject();
            JsonSerializerUtils.SetObjectProperty(obj, "c", o.Caption);
            JsonSerializerUtils.SetObjectProperty(obj, "d", o.Description);
            JsonSerializerUtils.SetObjectProperty(obj, "n", o.Name);
            JsonSerializerUtils.SetObjectProperty(obj, "un", o.UniqueName);
            JsonSerializerUtils.SetObjectProperty(obj, "mgn", o.MeasureGroupName);
            JsonSerializerUtils.SetObjectProperty(obj, "v", o.Value);
            JsonSerializerUtils.SetObjectProperty(obj, "g", o.Goal);
            JsonSerializerUtils.SetObjectProperty(obj, "s", o.Status);
            JsonSerializerUtils.SetObjectProperty(obj, "t", o.Trend);
            return obj;
        }
    }
}
