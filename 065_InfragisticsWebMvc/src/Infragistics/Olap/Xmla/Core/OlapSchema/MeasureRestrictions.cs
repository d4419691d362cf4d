/*
 * Restriction names for the MDSCHEMA_MEASURES rowset, placed in a Discover RestrictionList. Each
 * one narrows the measures returned by catalog, schema, cube, name, group, source or visibility.
 */
namespace Infragistics.Olap.Xmla.Core.OlapSchema {
	// [OlapBinding setup] MDSCHEMA_MEASURES restrictions
	internal static class MeasureRestrictions
	{
		public const string CatalogName = "CATALOG_NAME";
		public const string SchemaName = "SCHEMA_NAME";
		public const string CubeName = "CUBE_NAME";
		public const string MeasureName = "MEASURE_NAME";
		public const string MeasureUniqueName = "MEASURE_UNIQUE_NAME";
		public const string MeasureGroupName = "MEASUREGROUP_NAME";
		public const string CubeSource = "CUBE_SOURCE";
		public const string MeasureVisibility = "MEASURE_VISIBILITY";
	}
}
