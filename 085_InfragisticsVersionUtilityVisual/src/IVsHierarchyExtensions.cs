/*
 * Extension methods that turn a shell hierarchy into its automation project and from there into a
 * language project or web site, returning null when a step does not apply.
 */
using System;

using EnvDTE;

using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;

using VSLangProj;

using VsWebSite;


namespace Infragistics.VersionUtility.VisualStudio
{
	internal static class IVsHierarchyExtensions
	{
		public static Project ToDteProject(this IVsHierarchy hierarchy)
		{
			if (hierarchy == null)
				throw new ArgumentNullException("hierarchy");

			object projectObject;
			// Reads the automation object of the root node; a negative HRESULT means the property
			// is unavailable, giving null rather than an exception.
			if (hierarchy.GetProperty(VSConstants.VSITEMID_ROOT, (int)__VSHPROPID.VSHPROPID_ExtObject, out projectObject) < 0)
				return null;

			return projectObject as Project;
		}


		public static VSProject ToVSProject(this IVsHierarchy hierarchy)
		{
			// A null hierarchy throws ArgumentNullException here, so callers check for null first,
			// as AssemblyEnumerator does.
			Project project = hierarchy.ToDteProject();
			if (project != null)
				return project.Object as VSProject;
			return null;
		}


		public static VSWebSite ToVSWebSite(this IVsHierarchy hierarchy)
		{
			Project project = hierarchy.ToDteProject();
			if (project != null)
				return project.Object as VSWebSite;
			return null;
		}
	}
}
