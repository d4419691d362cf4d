/*
 * Two-value enum; Auto is 0 and therefore the default value.
 */
namespace Infragistics.Web.Mvc
{
    public enum ZoombarCloneConfig
    {
        Auto = 0,
        None = 1
    }
}
