using System.Collections.Generic;
using Infragistics.Web;
using System.Web.Mvc;
using System.Web;
using Infragistics.Web.Mvc.Plugins;
using Infragistics.Web.Mvc.Framework;
using Newtonsoft.Json.Linq;

namespace Infragistics.Web.Mvc
{
	#region ValidatorModel

	/// <summary>
	/// A model to be passed to the igValidator
	/// </summary>
    
	public class ValidatorModel : EditorValidatorOptions
	{
        /// <summary>
        /// The ID of the control
        /// </summary>
        
        public string ID
		{
			// A plain property outside the option store. ValidatorRenderer reads it to build the
			// jQuery selector and refuses to render when it is null or empty.
			get;
			set;
		}

		#region Fields
		/// <summary>
		/// A list of fields to be rendered by the validator
		/// </summary>
        public List<ValidatorField> Fields
		{
			// Stored under "fields". ValidatorWrapper.Fields replaces the whole list on each call.
			get 
			{ return this.GetIEnumerable<List<ValidatorField>>("fields"); }
			set { this.SetIEnumerable<List<ValidatorField>>("fields", value); }
		}
		#endregion // Fields

	}
	#endregion // ValidatorModel


}
