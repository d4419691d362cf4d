/*
 * Holds the toolbar-level options (the collapsing flag, the name and the item list) as named
 * values stored through the inherited ModelBase helpers. ToolbarWrapper sets them fluently, and
 * ToolbarItemBuilder appends items to the list returned by Items.
 */
using System.Collections.Generic;
using System.Text;
using System.Web.Mvc;
using Infragistics.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    public class ToolbarModel : ModelBase
    {
        public ToolbarModel()
            : base()
        {
            
        }

        public bool? AllowCollapsing { 
            get
            {
                return this.GetBool("allowCollapsing");
            }
            set
            {
                this.SetBool("allowCollapsing", value);
            }
        }

        public string Name
        {
            get
            {
                return this.GetString("name");
            }
            set
            {
                this.SetString("name", value);
            }
        }

        public List<IToolbarItem> Items
        {
            get
            {
                // The stored enumerable is cast to List<IToolbarItem>, so a value of any other
                // enumerable type under items would throw InvalidCastException here.
                return (List<IToolbarItem>)this.GetIEnumerable<List<IToolbarItem>>("items");
            }
            set
            {
                this.SetIEnumerable<List<IToolbarItem>>("items", value);
            }
        }
    }
}
