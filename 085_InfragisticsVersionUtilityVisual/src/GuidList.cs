/*
 * Holds the package GUID text and four command-set GUIDs, each parsed once into a static Guid used
 * as the group of a CommandID.
 */
using System;


namespace Infragistics.VersionUtility.VisualStudio
{
	internal static class GuidList
	{
		/// <summary>
		/// Public string form, unlike the private command-set strings, which are exposed only as
		/// parsed Guid values.
		/// </summary>
		public const string GuidVersionUtilityPackageString = "2286338D-BCA3-43F1-A693-C9939341FC46";
		const string GuidToolsCmdSetString           = "29CF90F9-6D79-4B4D-B2D6-FE2026676A12";
		const string GuidSolutionCmdSetString        = "ECB5A108-DEB0-4DDF-A9C7-B7E3D92D0CE0";
		const string GuidProjectCmdSetCmdSetString   = "F8F2E6D8-B6BB-454C-B415-C0C599A9DE84";
		const string GuidWebSiteProjectCmdSetString  = "59A74F0F-48AA-4A4E-8FB2-0155167DDE78";

		public static readonly Guid ToolsCommandGuid          = new Guid(GuidToolsCmdSetString);
		public static readonly Guid SolutionCommandGuid       = new Guid(GuidSolutionCmdSetString);
		public static readonly Guid ProjectCommandGuid        = new Guid(GuidProjectCmdSetCmdSetString);
		public static readonly Guid WebSiteProjectCommandGuid = new Guid(GuidWebSiteProjectCmdSetString);
	}
}
