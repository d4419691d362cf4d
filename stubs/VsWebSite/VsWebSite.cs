// Stands in for VsWebSite.Interop (the Visual Studio web-site project automation interfaces),
// which no package serves. Only what the web-site reference enumerator and the command's
// visibility check call: the web site's DTE project and its assembly references by name.
// As in the interop assembly these are interfaces; the Visual Studio shell (here the test host)
// implements them.
using System.Collections;

namespace VsWebSite
{
	public interface VSWebSite
	{
		EnvDTE.Project Project { get; }

		AssemblyReferences References { get; }
	}

	public interface AssemblyReferences : IEnumerable
	{
	}

	public interface AssemblyReference
	{
		string Name { get; }
	}
}
