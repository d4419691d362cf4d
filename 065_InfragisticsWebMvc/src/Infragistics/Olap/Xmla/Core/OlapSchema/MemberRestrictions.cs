/*
 * Restriction names for the MDSCHEMA_MEMBERS rowset, sent in a Discover RestrictionList to pick
 * which members come back.
 */
namespace Infragistics.Olap.Xmla.Core.OlapSchema {
	// [OlapBinding setup] MDSCHEMA_MEMBERS restrictions
	internal static class MemberRestrictions
	{
		public const string CatalogName = "CATALOG_NAME";
		public const string SchemaName = "SCHEMA_NAME";
		public const string CubeName = "CUBE_NAME";
		public const string DimensionUniqueName = "DIMENSION_UNIQUE_NAME";
		public const string HierarchyUniqueName = "HIERARCHY_UNIQUE_NAME";
		public const string LevelUniqueName = "LEVEL_UNIQUE_NAME";
		public const string LevelNumber = "LEVEL_NUMBER";
		public const string MemberName = "MEMBER_NAME";
		public const string MemberUniqueName = "MEMBER_UNIQUE_NAME";
		public const string MemberType = "MEMBER_TYPE";
		/// <summary>
		/// TREE_OP is a restriction only, not a result column. It selects members related to the
		/// named member, such as its children, siblings, parent or ancestors.
		/// </summary>
		public const string TreeOp = "TREE_OP";
		public const string CubeSource = "CUBE_SOURCE";
	}
}
