using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// EditorLocaleOptions class.
    /// </summary>
    public class EditorLocaleOptions : ModelBase
    {
        /// <summary>Gets or sets the title for spin upper button.</summary>
        public string SpinUpperTitle
        {
            // Each title is left out of the output when null, so the client keeps its own default
            // text.
            get { return GetString("spinUpperTitle"); }
            set { SetString("spinUpperTitle", value); }
        }
        /// <summary>Gets or sets the title for spin lower button.</summary>
        public string SpinLowerTitle
        {
            get { return GetString("spinLowerTitle"); }
            set { SetString("spinLowerTitle", value); }
        }
        /// <summary>Gets or sets the title for the drop down button, in particular the 
        /// title attribute of the drop down button if the control contains such. </summary>
        public string ButtonTitle
        {
            get { return GetString("buttonTitle"); }
            set { SetString("buttonTitle", value); }
        }
        /// <summary>Gets or sets the title of the clear button.</summary>
        public string ClearTitle
        {
            get { return GetString("clearTitle"); }
            set { SetString("clearTitle", value); }
        }
        /// <summary>Gets or sets the title for the DatePicker button.</summary>
        public string DatePickerButtonTitle
        {
            get { return GetString("datePickerButtonTitle"); }
            set { SetString("datePickerButtonTitle", value); }
        }
    }

    /// <summary>
    /// EditorLocaleOptionsWrapper class.
    /// </summary>
    public class EditorLocaleOptionsWrapper
    {

        /// <summary>Gets EditorLocaleOptions.</summary>
        public EditorLocaleOptions Locale { get { return Model; } }

        /// <summary>Sets SpinUpperTitle of the <see cref="EditorLocaleOptions"/> to the value provided.</summary>
        /// <param name="spinUpperTitle"></param>
        public EditorLocaleOptionsWrapper SpinUpperTitle(string spinUpperTitle) { Model.SpinUpperTitle = spinUpperTitle; return this; }

        /// <summary>Sets SpinLowerTitle of the <see cref="EditorLocaleOptions"/> to the value provided.</summary>
        /// <param name="spinLowerTitle"></param>
        public EditorLocaleOptionsWrapper SpinLowerTitle(string spinLowerTitle) { Model.SpinLowerTitle = spinLowerTitle; return this; }

        /// <summary>Sets ButtonTitle of the <see cref="EditorLocaleOptions"/> to the value provided.</summary>
        /// <param name="buttonTitle"></param>
        public EditorLocaleOptionsWrapper ButtonTitle(string buttonTitle) { Model.ButtonTitle = buttonTitle; return this; }

        /// <summary>Sets ClearTitle of the <see cref="EditorLocaleOptions"/> to the value provided.</summary>
        /// <param name="clearTitle"></param>
        public EditorLocaleOptionsWrapper ClearTitle(string clearTitle) { Model.ClearTitle = clearTitle; return this; }

        /// <summary>Sets DatePickerButtonTitle of the <see cref="EditorLocaleOptions"/> to the value provided.</summary>
        /// <param name="datePickerButtonTitle"></param>
        public EditorLocaleOptionsWrapper DatePickerButtonTitle(string datePickerButtonTitle) { Model.DatePickerButtonTitle = datePickerButtonTitle; return this; }

        /// <summary>
        /// The wrapper creates and owns its model; Locale exposes that same instance.
        /// </summary>
        private EditorLocaleOptions Model = new EditorLocaleOptions();
    }
}
