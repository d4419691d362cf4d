// The tests drive the package's internal enumerators and commands as the Visual Studio shell would.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("VersionUtility.Tests")]
