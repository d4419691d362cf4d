using Infragistics.VersionUtility.VisualStudio;
using Infragistics.VersionUtility.VisualStudio.AssemblyReferences;
using Xunit;

namespace VersionUtility.Tests
{
	// The upgrade command's show/hide check, asked for the project selected in Solution Explorer.
	public class AssemblyEnumeratorTests
	{
		[Fact]
		public void ReferenceCheckIsTrueOnlyForProjectsWithTheReferences()
		{
			using (var sample = new SampleSolution())
			{
				var host = new VisualStudioHost(sample.SolutionFile);

				Assert.True(new AssemblyEnumerator(host.Hierarchy("WinApp")).HasInfragisticsReference());
				Assert.Equal(sample.WinProject, host.Hierarchy("WinApp").ToDteProject().FileName);
				Assert.False(new AssemblyEnumerator(host.Hierarchy("Plain")).HasInfragisticsReference());

				// A web site answers through its references and its web.config.
				Assert.Contains("Infragistics4.Web.v18.2", new AssemblyEnumerator(host.Hierarchy("WebSite")).AssemblyReferences);
				Assert.True(new AssemblyEnumerator(host.Hierarchy("WebSite")).HasInfragisticsReference());
			}
		}
	}
}
