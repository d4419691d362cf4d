/*
 * Fluent helper that sets the primary and secondary icon options on one ToolbarItemIgButtonIcon;
 * each call writes straight to the wrapped model and returns the same wrapper so calls can be
 * chained.
 */
namespace Infragistics.Web.Mvc
{
    public class ToolbarItemIgButtonIconWrapper
    {
        public ToolbarItemIgButtonIcon Model { get; set; }

        public ToolbarItemIgButtonIconWrapper(ToolbarItemIgButtonIcon model)
        {
            this.Model = model;
        }

        public ToolbarItemIgButtonIconWrapper Primary(string primary)
        {
            this.Model.Primary = primary;
            return this;
        }

        public ToolbarItemIgButtonIconWrapper Secondary(string secondary)
        {
            this.Model.Secondary = secondary;
            return this;
        }
    }
}
