/*
 * Lists two load triggers; Auto is zero and therefore the default value.
 */
namespace Infragistics.Web.Mvc
{
    public enum LoadTrigger
    {
        Auto = 0,
        Button = 1
    }
}
