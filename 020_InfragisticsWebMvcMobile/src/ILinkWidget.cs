/*
 * Declares the link settings a widget exposes: a target URL and window target, plus navigation
 * flags, most of which are nullable.
 */
namespace Infragistics.Web.Mvc.Mobile
{
    public interface ILinkWidget
    {
        string NavigateUrl { get; set; }
        string Target { get; set; }

        bool? Ajax { get; set; }
        bool ReverseDirection { get; set; }
        bool? DomCache { get; set; }
        bool? Prefetch { get; set; }
        string Transition { get; set; }
        string DestinationRelationship { get; set; }
    }
}
