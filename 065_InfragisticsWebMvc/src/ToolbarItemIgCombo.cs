using System;
using System.Text;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Inherits every combo option from ComboModel and only adds the toolbar type and action.
    /// </summary>
    public class ToolbarItemIgCombo : ComboModel, IToolbarItem 
    {
        private string _type = "igCombo";


        /// <summary>
        /// Initializes a new instance of the <see cref="ToolbarItemIgCombo"/> class.
        /// </summary>
        public ToolbarItemIgCombo()
            : base()
        {
            // Set in the constructor so the "type" key exists before any other option is added.
            this.SetString("type", _type);
        }

        public string Type 
        {
            get { return this._type; }
        }

        /// <summary>
        /// Stored under "action", the same key the button item uses.
        /// </summary>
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
