/*
 * Restriction names for the MDSCHEMA_MEASUREGROUP_DIMENSIONS rowset, used inside an XMLA Discover
 * RestrictionList.
 */
namespace Infragistics.Olap.Xmla.Core.OlapSchema {
	// [OlapBinding setup] MDSCHEMA_MEASUREGROUP_DIMENSIONS restrictions
	internal static class MeasureGroupDimensionRestrictions
	{
		public const string CatalogName = "CATALOG_NAME";
		public const string SchemaName = "SCHEMA_NAME";
		public const string CubeName = "CUBE_NAME";
		public const string MeasureGroupName = "MEASUREGROUP_NAME";
		public const string DimensionUniqueName = "DIMENSION_UNIQUE_NAME";
		/// <summary>
		/// Visibility is filtered under a different name than the DIMENSION_IS_VISIBLE result
		/// column.
		/// </summary>
		public const string DimensionVisibility = "DIMENSION_VISIBILITY";
	}
}
