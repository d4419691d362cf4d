using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
    public abstract class MobileWidgetBase : MobileModelBase
    {
        public virtual string Theme 
        {
            get { return this.GetString("theme"); }
            set { this.SetString("theme", value); }
        }
        public virtual bool? Mini
        {
            get { return this.GetBool("mini"); }
            set { this.SetBool("mini", value); }
        }
        public virtual bool UseNative 
        {
            // Native mode means the role is "none"; setting it false removes the role key instead
            // of storing another value.
            get { return this.GetString("role") == "none"; }
            set
            {
                if (value)
                {
                    this.SetString("role", "none");
                }
                else
                {
                    Store.Remove("role");  
                }
            }
        }



        /// <summary>
        /// Held as a plain property, so these attributes are not written to the options store.
        /// </summary>
        /// <summary>
        /// Whether the default selectors are used when the jQuery Mobile markup is enhanced
        /// (written as the defaults data attribute).
        /// </summary>
        public bool? Defaults
        {
            get { return this.GetBool("defaults"); }
            set { this.SetBool("defaults", value); }
        }

        public IDictionary<string, object> HtmlAttributes { get; set; }

      
    }
}
