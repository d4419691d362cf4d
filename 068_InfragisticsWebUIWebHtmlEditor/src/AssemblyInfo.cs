using System.Reflection;

[assembly: AssemblyVersion("7.1.20071.1055")]
