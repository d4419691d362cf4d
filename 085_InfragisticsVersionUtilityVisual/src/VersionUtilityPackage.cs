using System;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;

using Infragistics.VersionUtility.VisualStudio.Commands;

using Microsoft.VisualStudio.Shell;

namespace Infragistics.VersionUtility.VisualStudio
{
	/// <summary>
	/// The package Visual Studio loads: it registers the upgrade commands of the Tools menu and
	/// of the solution, project and web site context menus with the shell's menu command service.
	/// </summary>
	[PackageRegistration(UseManagedResourcesOnly = true)]
	[ProvideMenuResource("Menus.ctmenu", 1)]
	[Guid(GuidList.GuidVersionUtilityPackageString)]
	public sealed class VersionUtilityPackage : Package
	{
		protected override void Initialize()
		{
			base.Initialize();

			OleMenuCommandService commandService = this.GetService(typeof(IMenuCommandService)) as OleMenuCommandService;
			if (null != commandService)
			{
				commandService.AddCommand(new ToolsVersionUpgradeCommand());
				commandService.AddCommand(new SolutionVersionUpgradeCommand());
				commandService.AddCommand(new ProjectVersionUpgradeCommand());
				commandService.AddCommand(new WebSiteProjectVersionUpgradeCommand());
			}
		}
	}
}
