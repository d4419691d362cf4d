/*
 * Names nine XMLA discover requests and one statement execution; explicit numbers keep each value
 * fixed if members are reordered.
 */
namespace Infragistics.Olap.Xmla
{
	#region RemoteXmlaRequestType enum

	public enum RemoteXmlaRequestType
	{
		DiscoverCatalogs = 0,
		DiscoverCubes = 1,
		DiscoverDimensions = 2,
		DiscoverHierarchies = 3,
		DiscoverLevels = 4,
		DiscoverMeasures = 5,
		DiscoverMeasureGroups = 6,
		DiscoverMeasureGroupDimensions = 7,
		DiscoverMembers = 8,
		ExecuteStatement = 9,
	}

	#endregion RemoteXmlaRequestType enum
}
