// The namespaces CommandLineType.cs imports. Nothing of them is used by the code in the build, so
// they are declared here without members.

namespace ToolboxUtilitySupport
{
}

namespace ToolboxUtility.ResourcesManager
{
}
