/*
 * Holds the combo's load-on-demand options in the ModelBase key store under the keys pageSize and
 * enabled, and lets internal code set other named options through SetOption.
 */
namespace Infragistics.Web.Mvc
{

    using Newtonsoft.Json;

    public class ComboLoadOnDemandSettings : ModelBase
    {
		
		internal const int PAGE_SIZE = 16;
		
        /// <summary>
		/// Gets and sets pageSize.
		/// </summary>
		public int? PageSize { 
            get {
                return this.GetInt("pageSize");
            }
            set { 
                this.SetInt("pageSize", value);
            }
        }
		
		/// <summary>
		/// Gets and sets enabled.
		/// </summary>
		public bool? Enabled { 
            get {
                return this.GetBool("enabled");
            }
            set { 
                this.SetBool("enabled", value);
            }
        }

        /// <summary>
        /// These overloads store an int or a string under any option name, bypassing the typed
        /// properties.
        /// </summary>
        internal void SetOption(string name, int val)
        {
            this.SetInt(name, val);
        }

        internal void SetOption(string name, string val)
        {
            this.SetString(name, val);
        }
    }
}
