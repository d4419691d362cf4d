/*
 * Restriction names for the MDSCHEMA_MEASUREGROUPS rowset. They narrow a Discover request from
 * catalog down to a single measure group.
 */
namespace Infragistics.Olap.Xmla.Core.OlapSchema {
	// [OlapBinding setup] MDSCHEMA_MEASUREGROUPS restrictions
	internal static class MeasureGroupRestrictions
	{
		public const string CatalogName = "CATALOG_NAME";
		public const string SchemaName = "SCHEMA_NAME";
		public const string CubeName = "CUBE_NAME";
		public const string MeasureGroupName = "MEASUREGROUP_NAME";
	}
}
