/*
 * Fluent setters for a ToolbarItemIgButtonLink: each method assigns one property on the wrapped
 * model and returns this wrapper. A chain such as Href(...).Target(...) sets both options, and a
 * repeated call keeps only the last value.
 */
namespace Infragistics.Web.Mvc
{
    public class ToolbarItemIgButtonLinkWrapper
    {
        public ToolbarItemIgButtonLink Model { get; set; }

        public ToolbarItemIgButtonLinkWrapper(ToolbarItemIgButtonLink model)
        {
            this.Model = model;
        }

        public ToolbarItemIgButtonLinkWrapper Href(string href)
        {
            this.Model.Href = href;
            return this;
        }

        public ToolbarItemIgButtonLinkWrapper Target(string target)
        {
            this.Model.Target = target;
            return this;
        }

        public ToolbarItemIgButtonLinkWrapper Title(string title)
        {
            this.Model.Title = title;
            return this;
        }
    }
}
