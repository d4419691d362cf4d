/*
 * Reaches the running IDE: the automation root through the global service, the solution from it,
 * and the selected hierarchy through the shell selection monitor. Nothing is cached; each property
 * asks again on every read.
 */
using System;
using System.Runtime.InteropServices;

using EnvDTE;

using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;


namespace Infragistics.VersionUtility.VisualStudio
{
	internal static class HierarchyHelper
	{
		public static DTE DTE
		{
			get
			{
				return (DTE)Package.GetGlobalService(typeof(DTE));
			}
		}


		public static Solution Solution
		{
			get
			{
				Solution solution = DTE.Solution;
				return solution;
			}
		}


		public static Project Project
		{
			get
			{
				IVsHierarchy hierarchy = CurrentHierarchy;
				// Null when the selection holds no hierarchy; callers must handle the null
				// project.
				if (hierarchy == null)
					return null;

				return hierarchy.ToDteProject();
			}
		}


		public static IVsHierarchy CurrentHierarchy
		{
			get
			{
				uint projectItemId;
				// The item id of the selected node is discarded; only the owning hierarchy is
				// used.
				IVsHierarchy hierarchy = GetCurrentHierarchy(out projectItemId);
				return hierarchy;
			}
		}


		static IVsHierarchy GetCurrentHierarchy(out uint projectItemId)
		{
			IVsMonitorSelection monitor = (IVsMonitorSelection)Package.GetGlobalService(typeof(SVsShellMonitorSelection));
			IntPtr hierarchyPointer, selectionContainerPointer;
			IVsMultiItemSelect multiItemSelect;
			monitor.GetCurrentSelection(out hierarchyPointer, out projectItemId, out multiItemSelect, out selectionContainerPointer);

			// A zero pointer means the current selection carries no hierarchy.
			if (hierarchyPointer == IntPtr.Zero)
				return null;

			var hierarchy = Marshal.GetTypedObjectForIUnknown(hierarchyPointer, typeof(IVsHierarchy)) as IVsHierarchy;
			return hierarchy;
		}
	}
}
