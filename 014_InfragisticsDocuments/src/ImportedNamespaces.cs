// A namespace LexingContext.cs imports. Nothing of it is used by the code in the build, so it is
// declared here without members.

namespace Infragistics.Collections
{
}
