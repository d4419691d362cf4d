// Stand-in for Microsoft.Deployment.WindowsInstaller.ActionResult, InstallState and
// CustomActionAttribute (the Windows Installer managed API); values as Windows Installer defines them.
using System;

namespace Microsoft.Deployment.WindowsInstaller
{
	public enum ActionResult
	{
		Success = 0,
		UserExit = 1,
		Failure = 2,
		SkipRemainingActions = 3,
		NotExecuted = 4
	}

	public enum InstallState
	{
		NotUsed = -7,
		BadConfig = -6,
		Incomplete = -5,
		SourceAbsent = -4,
		MoreData = -3,
		InvalidArgument = -2,
		Unknown = -1,
		Broken = 0,
		Advertised = 1,
		Removed = 1,
		Absent = 2,
		Local = 3,
		Source = 4,
		Default = 5
	}

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class CustomActionAttribute : Attribute
	{
		public CustomActionAttribute()
		{
		}

		public CustomActionAttribute(string name)
		{
			this.Name = name;
		}

		public string Name { get; private set; }
	}
}
