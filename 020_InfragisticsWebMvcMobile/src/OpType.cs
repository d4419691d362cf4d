/*
 * Names local or remote operation; Remote is zero and therefore the default.
 */
namespace Infragistics.Web.Mvc
{
    public enum OpType
    {
        Local = 1,
        Remote = 0
    }
}
