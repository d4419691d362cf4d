/*
 * Holds the named entries of a custom toolbar item, each a ToolbarCustomItemPropertyModel carrying
 * a value and an action string, kept both in a private lookup and in the ModelBase storage under
 * the same name.
 */
using Infragistics.Web.Mvc.Models;
using System;
using System.Collections.Generic;
using System.Text;

namespace Infragistics.Web.Mvc
{
    public class ToolbarCustomItemPropertiesModel : ModelBase
    {
        private Dictionary<string, ToolbarCustomItemPropertyModel> properties = new Dictionary<string, ToolbarCustomItemPropertyModel>();

        public ToolbarCustomItemPropertyModel this[string name]
        {
            get
            {
                // A name that was never assigned yields null rather than throwing.
                if (this.properties.ContainsKey(name))
                {
                    return this.properties[name];
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Dictionary.Add runs first, so assigning a name twice throws ArgumentException
                // and the second model never reaches SetModel.
                this.properties.Add(name, value);
                this.SetModel<ToolbarCustomItemPropertyModel>(name, value);
            }
        }

    }

    public class ToolbarCustomItemPropertyModel : ModelBase
    {

        public string Value 
        { 
            get
            {
                return this.GetString("value");
            }
            set
            {
                this.SetString("value", value);
            }
        }

        public string Action
        {
            get
            {
                return this.GetString("action");
            }
            set
            {
                this.SetString("action", value);
            }
        }
           
    }


}
