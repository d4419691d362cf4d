/*
 * Declares contracts and string constants for exchanging XMLA requests over SOAP, with no logic of
 * its own. A JSON serializer contract pairs string-level and object-level conversion. The XMLA
 * types describe a SOAP method (name, parameters, properties, headers), the result it returns, the
 * namespace URIs and session-header kinds, and a connection that returns a SOAP web client typed
 * by its result. The OlapSchema classes hold the column names and restriction names of the XMLA
 * schema rowsets for cubes, dimensions, hierarchies, KPIs, levels, measures and measure groups, so
 * callers can refer to them through named constants.
 */
namespace Infragistics.Olap
{
    using System;
    using System.ComponentModel;
    using System.Web.Script.Serialization;
    using System.Xml.Linq;
    using System.Collections.Generic;
    /// <summary>
    /// Implementers convert one type T at two levels: whole JSON text (Deserialize and Serialize,
    /// which receive the JavaScriptSerializer in use) and the untyped object form (FromJsonObject
    /// and ToJsonObject), which the string-level methods can build on.
    /// </summary>
    internal interface IJsonTypeSerializer<T>
    {
        T Deserialize(string s, JavaScriptSerializer serializer);
        string Serialize(T o, JavaScriptSerializer serializer);
        T FromJsonObject(object o);
        object ToJsonObject(T o);
    }
}
namespace Infragistics.Olap.Xmla
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Xml.Linq;
    using Infragistics.Olap.Core;
    using Infragistics.Olap.Xmla.SOAP;
    /// <summary>
    /// Return carries the method's response body as an XElement and has no setter. SessionId has a
    /// setter, so code outside the result object can assign the session identifier after the result
    /// is created.
    /// </summary>
    public interface IXmlaMethodResult
    {
        System.Xml.Linq.XElement Return { get; }
        string SessionId { get; set; }
    }
    /// <summary>
    /// Describes one XMLA SOAP call. Parameters and Headers are exposed as ReadOnlyCollection, so
    /// consumers read them but cannot add or remove elements through this interface.
    /// </summary>
    public interface IXmlaSoapMethod
    {
        string Name { get; }
        System.Collections.ObjectModel.ReadOnlyCollection<System.Xml.Linq.XElement> Parameters { get; }
        XmlaPropertiesCollection Properties { get; }
        System.Collections.ObjectModel.ReadOnlyCollection<System.Xml.Linq.XElement> Headers { get; }
        /// <summary>
        /// Takes the XML namespace to use for header elements, so the same method type can emit
        /// headers under whatever namespace the caller supplies.
        /// </summary>
        void Construct(System.Xml.Linq.XNamespace headerNamespace);
        /// <summary>
        /// Receives an external XmlaPropertiesCollection to combine with the method's own
        /// Properties. How conflicts between the two sets are resolved is left to the implementer.
        /// </summary>
        void MergeProperties(XmlaPropertiesCollection properties);
    }
    /// <summary>
    /// Namespace URIs defined by the XML for Analysis standard for SQL, analysis requests,
    /// multidimensional datasets, rowsets, empty results and exceptions. The values must match the
    /// server's namespaces character for character, or elements lookups by XName will not match.
    /// </summary>
    internal static class XmlaNamespace
    {
        public const string Sql = "urn:schemas-microsoft-com:xml-sql";
        public const string Analysis = "urn:schemas-microsoft-com:xml-analysis";
        public const string MdDataset = "urn:schemas-microsoft-com:xml-analysis:mddataset";
        public const string Rowset = "urn:schemas-microsoft-com:xml-analysis:rowset";
        public const string Empty = "urn:schemas-microsoft-com:xml-analysis:empty";
        public const string Exception = "urn:schemas-microsoft-com:xml-analysis:exception";
    }
    /// <summary>
    /// Kinds of session header an XMLA request can carry. None is 0, the default value of the enum,
    /// so an unassigned field of this type means no session header.
    /// </summary>
    public enum XmlaSoapMessageHeader
    {
        None = 0,
        Session = 1,
        BeginSession = 2,
        EndSession = 3,
    }
}
namespace Infragistics.Olap.Xmla.Core
{
    using System;
    using Infragistics.Olap.Core;
    using Infragistics.Olap.Xmla;
    using Infragistics.Olap.Xmla.SOAP;
    using System.Runtime.Remoting;
    /// <summary>
    /// Extends IConnection with a factory for typed SOAP clients. The constraint requires T to be a
    /// reference type implementing IXmlaMethodResult, so every client handed out yields results
    /// that expose Return and SessionId.
    /// </summary>
    internal interface IXmlaConnection : IConnection
    {
        XmlaSoapWebClient<T> GetXmlaSoapWebClient<T>() where T : class, IXmlaMethodResult;
    }
}
namespace Infragistics.Olap.Xmla.Core.OlapSchema
{
    /// <summary>
    /// Column names of the XMLA cubes schema rowset. Code reading a rowset row uses these to pick
    /// out the matching child element or field.
    /// </summary>
    internal static class CubeConstants
    {
        public const string CatalogName = "CATALOG_NAME";
        public const string SchemaName = "SCHEMA_NAME";
        public const string CubeName = "CUBE_NAME";
        public const string CubeType = "CUBE_TYPE";
        public const string LastSchemaUpdate = "LAST_SCHEMA_UPDATE";
        public const string LastDataUpdate = "LAST_DATA_UPDATE";
        public const string Description = "DESCRIPTION";
        public const string IsDrillThroughEnabled = "IS_DRILLTHROUGH_ENABLED";
        public const string IsLinkable = "IS_LINKABLE";
        public const string IsWriteEnabled = "IS_WRITE_ENABLED";
        public const string IsSQLEnabledConstatnt = "IS_SQL_ENABLED";
        public const string CubeCaption = "CUBE_CAPTION";
        public const string BaseCubeName = "BASE_CUBE_NAME";
        public const string Annotations = "ANNOTATIONS";
    }
    /// <summary>
    /// Restriction names accepted when filtering the cubes rowset. CATALOG_NAME, SCHEMA_NAME and
    /// CUBE_NAME have the same text as the matching CubeConstants, but CUBE_SOURCE appears only
    /// here, as a filter.
    /// </summary>
    internal static class CubeRestrictions
    {
        public const string CatalogName = "CATALOG_NAME";
        public const string SchemaName = "SCHEMA_NAME";
        public const string CubeName = "CUBE_NAME";
        public const string CubeSource = "CUBE_SOURCE";
    }
    /// <summary>
    /// Column names of the XMLA dimensions schema rowset, covering identity (catalog, schema, cube,
    /// name, unique name), display (caption, description, visibility) and structure (ordinal, type,
    /// cardinality, default hierarchy).
    /// </summary>
    internal static class DimensionConstants
    {
        public const string CatalogName = "CATALOG_NAME";
        public const string SchemaName = "SCHEMA_NAME";
        public const string CubeName = "CUBE_NAME";
        public const string DimensionName = "DIMENSION_NAME";
        public const string DimensionUniqueName = "DIMENSION_UNIQUE_NAME";
        public const string DimensionCaption = "DIMENSION_CAPTION";
        public const string DimensionOrdinal = "DIMENSION_ORDINAL";
        public const string DimensionType = "DIMENSION_TYPE";
        public const string DimensionCardinality = "DIMENSION_CARDINALITY";
        public const string DefaultHierarchy = "DEFAULT_HIERARCHY";
        public const string Description = "DESCRIPTION";
        public const string IsVirtual = "IS_VIRTUAL";
        public const string IsReadWrite = "IS_READWRITE";
        public const string DimensionUniqueSettings = "DIMENSION_UNIQUE_SETTINGS";
        public const string DimensionMasterName = "DIMENSION_MASTER_NAME";
        public const string DimensionIsVisible = "DIMENSION_IS_VISIBLE";
    }
    /// <summary>
    /// Restriction names for filtering the dimensions rowset. DIMENSION_VISIBILITY is a restriction
    /// only, while DIMENSION_IS_VISIBLE in DimensionConstants is the returned column.
    /// </summary>
    internal static class DimensionRestrictions
    {
        public const string CatalogName = "CATALOG_NAME";
        public const string SchemaName = "SCHEMA_NAME";
        public const string CubeName = "CUBE_NAME";
        public const string DimensionName = "DIMENSION_NAME";
        public const string DimensionUniqueName = "DIMENSION_UNIQUE_NAME";
        public const string CubeSource = "CUBE_SOURCE";
        public const string DimensionVisibility = "DIMENSION_VISIBILITY";
    }
    /// <summary>
    /// Column names of the XMLA hierarchies schema rowset. Unlike HierarchyRestrictions, this class
    /// declares no SCHEMA_NAME entry.
    /// </summary>
    internal static class HierarchyConstants
    {
        public const string CatalogName = "CATALOG_NAME";
        public const string CubeName = "CUBE_NAME";
        public const string DimensionUniqueName = "DIMENSION_UNIQUE_NAME";
        public const string HierarchyName = "HIERARCHY_NAME";
        public const string HierarchyUniqueName = "HIERARCHY_UNIQUE_NAME";
        public const string HierarchyCaption = "HIERARCHY_CAPTION";
        public const string DimensionType = "DIMENSION_TYPE";
        public const string HierarchyCardinality = "HIERARCHY_CARDINALITY";
        public const string DefaultMember = "DEFAULT_MEMBER";
        public const string AllMember = "ALL_MEMBER";
        public const string Description = "DESCRIPTION";
        public const string IsVirtual = "IS_VIRTUAL";
        public const string IsReadWrite = "IS_READWRITE";
        public const string DimensionUniqueSettings = "DIMENSION_UNIQUE_SETTINGS";
        public const string DimensionIsVisible = "DIMENSION_IS_VISIBLE";
        public const string DimensionMasterUniqueName = "DIMENSION_MASTER_UNIQUE_NAME";
        public const string HierarchyOrdinal = "HIERARCHY_ORDINAL";
        public const string DimensionIsShared = "DIMENSION_IS_SHARED";
        public const string HierarchyIsVisible = "HIERARCHY_IS_VISIBLE";
        public const string HierarchyOrigin = "HIERARCHY_ORIGIN";
        public const string HierarchyDisplayFolder = "HIERARCHY_DISPLAY_FOLDER";
        public const string InstanceSelection = "INSTANCE_SELECTION";
        public const string GroupingBehavior = "GROUPING_BEHAVIOR";
        public const string StructureType = "STRUCTURE_TYPE";
    }
    /// <summary>
    /// Restriction names for filtering the hierarchies rowset. HIERARCHY_VISIBILITY filters on
    /// visibility, and HIERARCHY_IS_VISIBLE in HierarchyConstants is the column that reports it.
    /// </summary>
    internal static class HierarchyRestrictions
    {
        public const string CatalogName = "CATALOG_NAME";
        public const string SchemaName = "SCHEMA_NAME";
        public const string CubeName = "CUBE_NAME";
        public const string DimensionUniqueName = "DIMENSION_UNIQUE_NAME";
        public const string HierarchyName = "HIERARCHY_NAME";
        public const string HierarchyUniqueName = "HIERARCHY_UNIQUE_NAME";
        public const string HierarchyOrigin = "HIERARCHY_ORIGIN";
        public const string CubeSource = "CUBE_SOURCE";
        public const string HierarchyVisibility = "HIERARCHY_VISIBILITY";
    }
    /// <summary>
    /// Column names of the XMLA KPIs schema rowset. KPI_VALUE, KPI_GOAL, KPI_STATUS, KPI_TREND and
    /// KPI_WEIGHT name the columns for each part of a KPI, and KPI_PARENT_KPI_NAME links a KPI to
    /// its parent.
    /// </summary>
    internal static class KpiConstants
    {
        public const string CatalogName = "CATALOG_NAME";
        public const string SchemaName = "SCHEMA_NAME";
        public const string CubeName = "CUBE_NAME";
        public const string MeasureGroupName = "MEASUREGROUP_NAME";
        public const string KpiName = "KPI_NAME";
        public const string KpiCaption = "KPI_CAPTION";
        public const string KpiDescription = "KPI_DESCRIPTION";
        public const string KpiDisplayFolder = "KPI_DISPLAY_FOLDER";
        public const string KpiValue = "KPI_VALUE";
        public const string KpiGoal = "KPI_GOAL";
        public const string KpiStatus = "KPI_STATUS";
        public const string KpiTrend = "KPI_TREND";
        public const string KpiStatusGraphic = "KPI_STATUS_GRAPHIC";
        public const string KpiTrendGraphic = "KPI_TREND_GRAPHIC";
        public const string KpiWeight = "KPI_WEIGHT";
        public const string KpiCurrentTimeMember = "KPI_CURRENT_TIME_MEMBER";
        public const string KpiParentKpiName = "KPI_PARENT_KPI_NAME";
    }
    /// <summary>
    /// Restriction names for filtering the KPIs rowset by catalog, schema, cube, KPI name or cube
    /// source.
    /// </summary>
    internal static class KpiRestrictions
    {
        public const string CatalogName = "CATALOG_NAME";
        public const string SchemaName = "SCHEMA_NAME";
        public const string CubeName = "CUBE_NAME";
        public const string KpiName = "KPI_NAME";
        public const string CubeSource = "CUBE_SOURCE";
    }
    /// <summary>
    /// Column names of the XMLA levels schema rowset. LEVEL_NUMBER gives a level's depth within its
    /// hierarchy, and LEVEL_DBTYPE names the column holding its data type.
    /// </summary>
    internal static class LevelConstants
    {
        public const string CatalogName = "CATALOG_NAME";
        public const string CubeName = "CUBE_NAME";
        public const string DimensionUniqueName = "DIMENSION_UNIQUE_NAME";
        public const string HierarchyUniqueName = "HIERARCHY_UNIQUE_NAME";
        public const string LevelName = "LEVEL_NAME";
        public const string LevelUniqueName = "LEVEL_UNIQUE_NAME";
        public const string LevelCaption = "LEVEL_CAPTION";
        public const string LevelNumber = "LEVEL_NUMBER";
        public const string LevelCardinality = "LEVEL_CARDINALITY";
        public const string LevelType = "LEVEL_TYPE";
        public const string Description = "DESCRIPTION";
        public const string CustomRollupSettings = "CUSTOM_ROLLUP_SETTINGS";
        public const string LevelUniqueSettings = "LEVEL_UNIQUE_SETTINGS";
        public const string LevelIsVisible = "LEVEL_IS_VISIBLE";
        public const string LevelOrderingProperty = "LEVEL_ORDERING_PROPERTY";
        public const string LevelDbType = "LEVEL_DBTYPE";
        public const string LevelKeyCardinality = "LEVEL_KEY_CARDINALITY";
        public const string LevelOrigin = "LEVEL_ORIGIN";
    }
    /// <summary>
    /// Restriction names for filtering the levels rowset. LEVEL_ORIGIN appears both here and in
    /// LevelConstants with the same text, while LEVEL_VISIBILITY exists only as a restriction.
    /// </summary>
    internal static class LevelRestrictions
    {
        public const string CatalogName = "CATALOG_NAME";
        public const string SchemaName = "SCHEMA_NAME";
        public const string CubeName = "CUBE_NAME";
        public const string DimensionUniqueName = "DIMENSION_UNIQUE_NAME";
        public const string HierarchyUniqueName = "HIERARCHY_UNIQUE_NAME";
        public const string LevelName = "LEVEL_NAME";
        public const string LevelUniqueName = "LEVEL_UNIQUE_NAME";
        public const string LevelOrigin = "LEVEL_ORIGIN";
        public const string CubeSource = "CUBE_SOURCE";
        public const string LevelVisibility = "LEVEL_VISIBILITY";
    }
    /// <summary>
    /// Column names of the XMLA measures schema rowset. MEASUREGROUP_NAME has the same text as the
    /// matching constants in KpiConstants and MeasureGroupConstants, which is the column shared by
    /// measures, KPIs and measure groups.
    /// </summary>
    internal static class MeasureConstants
    {
        public const string CatalogName = "CATALOG_NAME";
        public const string SchemaName = "SCHEMA_NAME";
        public const string CubeName = "CUBE_NAME";
        public const string MeasureName = "MEASURE_NAME";
        public const string MeasureUniqueName = "MEASURE_UNIQUE_NAME";
        public const string MeasureCaption = "MEASURE_CAPTION";
        public const string MeasureAggregator = "MEASURE_AGGREGATOR";
        public const string DataType = "DATA_TYPE";
        public const string NumericPrecision = "NUMERIC_PRECISION";
        public const string NumericScale = "NUMERIC_SCALE";
        public const string Expression = "EXPRESSION";
        public const string Description = "DESCRIPTION";
        public const string MeasureIsVisible = "MEASURE_IS_VISIBLE";
        public const string MeasureNameSqlCoulmnName = "MEASURE_NAME_SQL_COLUMN_NAME";
        public const string MeasureUnqualifiedCaption = "MEASURE_UNQUALIFIED_CAPTION";
        public const string MeasureGroupName = "MEASUREGROUP_NAME";
        public const string MeasureDisplayFolder = "MEASURE_DISPLAY_FOLDER";
        public const string DefaultFormatString = "DEFAULT_FORMAT_STRING";
    }
    /// <summary>
    /// Column names of the XMLA measure groups schema rowset. The class ends with
    /// MEASUREGROUP_CAPTION and declares no restriction counterpart.
    /// </summary>
    internal static class MeasureGroupConstants
    {
        public const string CatalogName = "CATALOG_NAME";
        public const string SchemaName = "SCHEMA_NAME";
        public const string CubeName = "CUBE_NAME";
        public const string MeasureGroupName = "MEASUREGROUP_NAME";
        public const string Description = "DESCRIPTION";
        public const string MeasureGroupCaption = "MEASUREGROUP_CAPTION";
    }
}
