/*
 * Column names of the MDSCHEMA_MEASUREGROUP_DIMENSIONS rowset in XML for Analysis, one string for
 * each column of a returned row. XML element names are case-sensitive, so a value only matches a
 * column spelled exactly this way.
 */
namespace Infragistics.Olap.Xmla.Core.OlapSchema {
	// [OlapBinding setup] MDSCHEMA_MEASUREGROUP_DIMENSIONS constants
	internal static class MeasureGroupDimensionConstants
	{
		public const string CatalogName = "CATALOG_NAME";
		public const string SchemaName = "SCHEMA_NAME";
		public const string CubeName = "CUBE_NAME";
		public const string MeasureGroupName = "MEASUREGROUP_NAME";
		public const string MeasureGroupCardinality = "MEASUREGROUP_CARDINALITY";
		public const string DimensionUniqueName = "DIMENSION_UNIQUE_NAME";
		public const string DimensionCardinality = "DIMENSION_CARDINALITY";
		public const string DimensionIsVisible = "DIMENSION_IS_VISIBLE";
		public const string DimensionIsFactDimension = "DIMENSION_IS_FACT_DIMENSION";
		public const string DimensionPath = "DIMENSION_PATH";
		public const string DimensionGranularity = "DIMENSION_GRANULARITY";
	}
}
