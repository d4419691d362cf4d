using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Model that holds the localizable texts of the combo.
    /// </summary>
    public class ComboLocaleOptions : ModelBase
    {
        /// <summary>
        /// Gets or sets the title of the Clear button
        /// </summary>
        public string ClearButtonTitle
        {
            // Values live in the base model's option store under the client-side key, so the key
            // string must match the widget's option name.
            get { return GetString("clearButtonTitle"); }
            set { SetString("clearButtonTitle", value); }
        }

        /// <summary>
        /// Gets or sets the title of the DropDown button
        /// </summary>
        public string DropDownButtonTitle
        {
            get { return GetString("dropDownButtonTitle"); }
            set { SetString("dropDownButtonTitle", value); }
        }

        /// <summary>
        /// Gets or sets the text that is shown when no suggestion is found
        /// </summary>
        public string NoMatchFoundText
        {
            get { return GetString("noMatchFoundText"); }
            set { SetString("noMatchFoundText", value); }
        }

        /// <summary>
        /// Gets or sets the text that is shown as a placeholder when the control is empty
        /// </summary>
        public string PlaceHolder
        {
            get { return GetString("placeHolder"); }
            set { SetString("placeHolder", value); }
        }
    }

    public partial class ComboLocaleOptionsWrapper
    {
    }

	public partial class ComboLocaleOptionsWrapper
    {
		/// <summary>
		/// Exposes the same model instance the setters write to, so reading Locale after chaining
		/// sees every value set.
		/// </summary>
		public ComboLocaleOptions Locale
		{
		    get
		    {
		        return Model;
		    }
		}

		/// <summary>        
		/// The title of the Clear button
		/// </summary>
		public ComboLocaleOptionsWrapper ClearButtonTitle(string clearButtonTitle)
		{
		    Model.ClearButtonTitle = clearButtonTitle;
		    return this;
		}
		/// <summary>        
		/// The title of the DropDown button
		/// </summary>
		public ComboLocaleOptionsWrapper DropDownButtonTitle(string dropDownButtonTitle)
		{
		    Model.DropDownButtonTitle = dropDownButtonTitle;
		    return this;
		}
		/// <summary>        
		/// The text that is shown when no suggestion is found
		/// </summary>
		public ComboLocaleOptionsWrapper NoMatchFoundText(string noMatchFoundText)
		{
		    Model.NoMatchFoundText = noMatchFoundText;
		    return this;
		}
		/// <summary>        
		/// Defines the text that is shown as a placeholder when the control is empty
		/// </summary>
		public ComboLocaleOptionsWrapper PlaceHolder(string placeHolder)
		{
		    Model.PlaceHolder = placeHolder;
		    return this;
		}

		/// <summary>
		/// The wrapper builds its own model, so each wrapper instance holds an independent set of
		/// locale texts.
		/// </summary>
		private ComboLocaleOptions Model = new ComboLocaleOptions();
	}
}
