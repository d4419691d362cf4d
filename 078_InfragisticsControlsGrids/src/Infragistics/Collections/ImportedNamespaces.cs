// A namespace XamPivotGridGrouping.cs imports. Nothing of it is used by the code in the build, so
// it is declared here without members (an empty namespace of a referenced assembly is not seen).

namespace Infragistics.Collections
{
}
