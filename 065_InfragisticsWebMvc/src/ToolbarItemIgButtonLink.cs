/*
 * Holds the link options of a toolbar button (href, target and title) as string values stored
 * through the inherited ModelBase helpers. ToolbarItemIgButton reads and writes it under its link
 * option, and ToolbarItemIgButtonLinkWrapper fills it in.
 */
using System.Text;

namespace Infragistics.Web.Mvc
{
    public class ToolbarItemIgButtonLink : ModelBase
    {
        public ToolbarItemIgButtonLink()
            : base()
        {
            
        }

        public string Href
        {
            get
            {
                return this.GetString("href");
            }
            set
            {
                this.SetString("href", value);
            }
        }

        public string Target
        {
            get
            {
                return this.GetString("target");
            }
            set
            {
                this.SetString("target", value);
            }
        }

        public string Title
        {
            get
            {
                return this.GetString("title");
            }
            set
            {
                this.SetString("title", value);
            }
        }
    }
}
