using Infragistics.Olap.Core.Data;
using Infragistics.Olap.Xmla.Core.OlapSchema;

namespace Infragistics.Olap.Xmla.Core.Serializer
{
	/// <summary>
	/// The schema rowsets the MDX data source discovers, with the columns read into each type.
	/// </summary>
	internal static class XmlaRowsetSerializers
	{
		/// <summary>
		/// Each field is built once, when this class is first used, and is then shared. Property
		/// names are given as strings and must match the properties in Metadata.cs. The catalog
		/// name fills Name, UniqueName and Caption alike, so ToString gives the catalog name.
		/// </summary>
		public static readonly XmlaRowsetSerializer<Catalog> Catalogs = new XmlaRowsetSerializer<Catalog>()
			.Column(CubeConstants.CatalogName, "Name", "UniqueName", "Caption")
			.Column(XmlaConstants.DescriptionStringConstant, "Description");

		/// <summary>
		/// The cube name fills both Name and UniqueName. The schema update date goes to LastUpdated
		/// and the data update date to LastProcessed, so the property names do not follow the
		/// column names.
		/// </summary>
		public static readonly XmlaRowsetSerializer<Cube> Cubes = new XmlaRowsetSerializer<Cube>()
			.Column(CubeConstants.CatalogName, "CatalogName")
			.Column(CubeConstants.CubeName, "Name", "UniqueName")
			.Column(CubeConstants.CubeCaption, "Caption")
			.Column(CubeConstants.CubeType, "CubeType")
			.Column(CubeConstants.LastSchemaUpdate, "LastUpdated")
			.Column(CubeConstants.LastDataUpdate, "LastProcessed")
			.Column(CubeConstants.Description, "Description");

		/// <summary>
		/// Each column fills one property of the same meaning; Name and UniqueName come from
		/// separate columns here.
		/// </summary>
		public static readonly XmlaRowsetSerializer<Dimension> Dimensions = new XmlaRowsetSerializer<Dimension>()
			.Column(DimensionConstants.DimensionName, "Name")
			.Column(DimensionConstants.DimensionUniqueName, "UniqueName")
			.Column(DimensionConstants.DimensionCaption, "Caption")
			.Column(DimensionConstants.DimensionType, "DimensionType")
			.Column(DimensionConstants.Description, "Description");

		public static readonly XmlaRowsetSerializer<Hierarchy> Hierarchies = new XmlaRowsetSerializer<Hierarchy>()
			.Column(HierarchyConstants.HierarchyName, "Name")
			.Column(HierarchyConstants.HierarchyUniqueName, "UniqueName")
			.Column(HierarchyConstants.HierarchyCaption, "Caption")
			.Column(HierarchyConstants.DimensionUniqueName, "DimensionUniqueName")
			.Column(HierarchyConstants.AllMember, "AllMember")
			.Column(HierarchyConstants.DefaultMember, "DefaultMember")
			.Column(HierarchyConstants.HierarchyDisplayFolder, "HierarchyDisplayFolder")
			.Column(HierarchyConstants.HierarchyOrigin, "HierarchyOrigin")
			.Column(HierarchyConstants.Description, "Description");

		/// <summary>
		/// LevelNumber fills Depth and LevelCardinality fills MembersCount; these property names
		/// differ from the column names.
		/// </summary>
		public static readonly XmlaRowsetSerializer<Level> Levels = new XmlaRowsetSerializer<Level>()
			.Column(LevelConstants.LevelName, "Name")
			.Column(LevelConstants.LevelUniqueName, "UniqueName")
			.Column(LevelConstants.LevelCaption, "Caption")
			.Column(LevelConstants.LevelNumber, "Depth")
			.Column(LevelConstants.DimensionUniqueName, "DimensionUniqueName")
			.Column(LevelConstants.HierarchyUniqueName, "HierarchyUniqueName")
			.Column(LevelConstants.LevelOrderingProperty, "LevelOrderingProperty")
			.Column(LevelConstants.LevelOrigin, "LevelOrigin")
			.Column(LevelConstants.LevelCardinality, "MembersCount")
			.Column(LevelConstants.Description, "Description");

		public static readonly XmlaRowsetSerializer<Measure> Measures = new XmlaRowsetSerializer<Measure>()
			.Column(MeasureConstants.MeasureName, "Name")
			.Column(MeasureConstants.MeasureUniqueName, "UniqueName")
			.Column(MeasureConstants.MeasureCaption, "Caption")
			.Column(MeasureConstants.MeasureAggregator, "AggregatorType")
			.Column(MeasureConstants.DefaultFormatString, "DefaultFormatString")
			.Column(MeasureConstants.MeasureDisplayFolder, "MeasureDisplayFolder")
			.Column(MeasureConstants.MeasureGroupName, "MeasureGroupName")
			.Column(MeasureConstants.Description, "Description");

		/// <summary>
		/// The measure group name fills both Name and UniqueName, so the two are always equal for
		/// groups read through this serializer.
		/// </summary>
		public static readonly XmlaRowsetSerializer<MeasureGroup> MeasureGroups = new XmlaRowsetSerializer<MeasureGroup>()
			.Column(MeasureGroupConstants.CatalogName, "CatalogName")
			.Column(MeasureGroupConstants.CubeName, "CubeName")
			.Column(MeasureGroupConstants.MeasureGroupName, "Name", "UniqueName")
			.Column(MeasureGroupConstants.MeasureGroupCaption, "Caption")
			.Column(MeasureGroupConstants.Description, "Description");

		/// <summary>
		/// This type has no Name or Caption; it is identified only by the catalog, cube, measure
		/// group and dimension names it holds.
		/// </summary>
		public static readonly XmlaRowsetSerializer<MeasureGroupDimension> MeasureGroupDimensions = new XmlaRowsetSerializer<MeasureGroupDimension>()
			.Column(MeasureGroupDimensionConstants.CatalogName, "CatalogName")
			.Column(MeasureGroupDimensionConstants.CubeName, "CubeName")
			.Column(MeasureGroupDimensionConstants.MeasureGroupName, "MeasureGroupName")
			.Column(MeasureGroupDimensionConstants.MeasureGroupCardinality, "MeasureGroupCardinality")
			.Column(MeasureGroupDimensionConstants.DimensionUniqueName, "DimensionUniqueName")
			.Column(MeasureGroupDimensionConstants.DimensionCardinality, "DimensionCardinality")
			.Column(MeasureGroupDimensionConstants.DimensionIsVisible, "IsDimensionVisible")
			.Column(MeasureGroupDimensionConstants.DimensionIsFactDimension, "IsFactDimension")
			.Column(MeasureGroupDimensionConstants.DimensionPath, "DimensionPath")
			.Column(MeasureGroupDimensionConstants.DimensionGranularity, "DimensionGranularity");

		/// <summary>
		/// The KPI name fills both Name and UniqueName. Value, Goal, Status and Trend are read as
		/// the strings the rowset gives.
		/// </summary>
		public static readonly XmlaRowsetSerializer<Kpi> Kpis = new XmlaRowsetSerializer<Kpi>()
			.Column(KpiConstants.KpiName, "Name", "UniqueName")
			.Column(KpiConstants.KpiCaption, "Caption")
			.Column(KpiConstants.KpiDescription, "Description")
			.Column(KpiConstants.MeasureGroupName, "MeasureGroupName")
			.Column(KpiConstants.KpiValue, "Value")
			.Column(KpiConstants.KpiGoal, "Goal")
			.Column(KpiConstants.KpiStatus, "Status")
			.Column(KpiConstants.KpiTrend, "Trend");

		/// <summary>
		/// LevelNumber fills LevelDepth here, while on levels it fills Depth. Scope is not read
		/// from this rowset, so members read through this serializer keep Scope null.
		/// </summary>
		public static readonly XmlaRowsetSerializer<Member> Members = new XmlaRowsetSerializer<Member>()
			.Column(MemberConstants.CatalogName, "CatalogName")
			.Column(MemberConstants.CubeName, "CubeName")
			.Column(MemberConstants.DimensionUniqueName, "DimensionUniqueName")
			.Column(MemberConstants.HierarchyUniqueName, "HierarchyUniqueName")
			.Column(MemberConstants.LevelUniqueName, "LevelUniqueName")
			.Column(MemberConstants.LevelNumber, "LevelDepth")
			.Column(MemberConstants.MemberName, "Name")
			.Column(MemberConstants.MemberUniqueName, "UniqueName")
			.Column(MemberConstants.MemberType, "MemberType")
			.Column(MemberConstants.MemberCaption, "Caption")
			.Column(MemberConstants.ChildrenCardinality, "ChildrenCardinality")
			.Column(MemberConstants.ParentLevel, "ParentLevel")
			.Column(MemberConstants.ParentUniqueName, "ParentUniqueName")
			.Column(MemberConstants.Description, "Description");
	}
}
