/*
 * Immediate is 0 here but 1 in WindowResponse, so casting between them swaps names.
 */
namespace Infragistics.Web.Mvc
{
    public enum ZoomActionType
    {
        Immediate = 0,
        Deferred = 1
    }
}
