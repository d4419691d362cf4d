// Namespaces the description files import. Nothing of them is used by the code in the build, so
// they are declared here without members.

namespace Infragistics.JScriptGeneration
{
}

namespace Infragistics.Portable.Collections.Generic
{
}
