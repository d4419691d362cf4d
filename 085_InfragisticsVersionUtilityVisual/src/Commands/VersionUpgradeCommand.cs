/*
 * Defines menu commands at project, solution, tools and web-site scope that pass a file path to
 * the upgrade user interface. Each command registers the shared BeforeQueryStatus handler, which
 * shows the command only when AssemblyEnumerator finds a matching reference for the current
 * selection. Every Upgrade handler follows one order: capture the path, unload or close, run the
 * upgrade, then reload or reopen, so the upgrade runs while that project or solution is not
 * loaded.
 */
using System;
using System.ComponentModel.Design;

using EnvDTE;

using Infragistics.VersionUtility.VisualStudio.AssemblyReferences;
using Infragistics.VersionUtility.VisualStudio.UI;

using Microsoft.VisualStudio.Shell;


namespace Infragistics.VersionUtility.VisualStudio.Commands
{
	internal abstract class VersionUpgradeCommand : OleMenuCommand
	{
		protected VersionUpgradeCommand(EventHandler execute, CommandID commandId)
			: base(execute, commandId)
		{
		}

		protected static void VersionUpgradeCommand_BeforeQueryStatus(object sender, EventArgs e)
		{
			var menuCommand = sender as OleMenuCommand;
			if (menuCommand != null)
			{
				var assemblyReferencesEnumerator = new AssemblyEnumerator(HierarchyHelper.CurrentHierarchy);
				// Recomputed on each status query, so visibility follows the current selection;
				// with nothing selected the whole solution is searched.
				menuCommand.Visible = assemblyReferencesEnumerator.HasInfragisticsReference();
			}
		}
	}


	internal class ProjectVersionUpgradeCommand : VersionUpgradeCommand
	{
		public ProjectVersionUpgradeCommand()
			: base(Upgrade, new CommandID(GuidList.ProjectCommandGuid, 256))
		{
			BeforeQueryStatus += VersionUpgradeCommand_BeforeQueryStatus;
		}

		static void Upgrade(object sender, EventArgs e)
		{
			Project project = HierarchyHelper.Project;

			string projectFileName = project.FileName;

			// The path is taken before unloading, and the unload and reload commands act on the
			// project selected in the IDE.
			HierarchyHelper.DTE.ExecuteCommand("Project.UnloadProject", "");
			new VersionUtilityUserInterface().Upgrade(projectFileName, SourceType.Project);
			HierarchyHelper.DTE.ExecuteCommand("Project.ReloadProject", "");
		}
	}


	internal class SolutionVersionUpgradeCommand : VersionUpgradeCommand
	{
		public SolutionVersionUpgradeCommand()
			: this(Upgrade, new CommandID(GuidList.SolutionCommandGuid, 256))
		{
		}

		protected SolutionVersionUpgradeCommand(EventHandler execute, CommandID commandId)
			: base(execute, commandId)
		{
			BeforeQueryStatus += VersionUpgradeCommand_BeforeQueryStatus;
		}


		protected static void Upgrade(object sender, EventArgs e)
		{
			Solution solution = HierarchyHelper.Solution;

			string solutionFullName = solution.FullName;

			// Passing true asks the solution to save before closing, so unsaved edits are on disk
			// before the upgrade reads the file.
			solution.Close(true);

			new VersionUtilityUserInterface().Upgrade(solutionFullName, SourceType.Solution);

			solution.Open(solutionFullName);
		}
	}


	internal class ToolsVersionUpgradeCommand : SolutionVersionUpgradeCommand
	{
		public ToolsVersionUpgradeCommand()
			: base(Upgrade, new CommandID(GuidList.ToolsCommandGuid, 256))
		{
		}
	}


	internal class WebSiteProjectVersionUpgradeCommand : VersionUpgradeCommand
	{
		public WebSiteProjectVersionUpgradeCommand()
			: base(Upgrade, new CommandID(GuidList.WebSiteProjectCommandGuid, 256))
		{
			BeforeQueryStatus += VersionUpgradeCommand_BeforeQueryStatus;
		}

		static void Upgrade(object sender, EventArgs e)
		{
			Project project = HierarchyHelper.Project;

			string projectFileName = project.FileName;

			HierarchyHelper.DTE.ExecuteCommand("Project.UnloadProject", "");
			// Same sequence as the project command, differing only in the source type passed on.
			new VersionUtilityUserInterface().Upgrade(projectFileName, SourceType.WebSite);
			HierarchyHelper.DTE.ExecuteCommand("Project.ReloadProject", "");
		}
	}
}
