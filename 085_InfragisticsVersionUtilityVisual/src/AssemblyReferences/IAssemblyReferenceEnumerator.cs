using System.Collections.Generic;

namespace Infragistics.VersionUtility.VisualStudio.AssemblyReferences
{
    /// <summary>
    /// The names of the assemblies a project, web site or solution references.
    /// </summary>
    internal interface IAssemblyReferenceEnumerator
    {
        IEnumerable<string> AssemblyReferences { get; }
    }
}
