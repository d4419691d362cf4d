using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Base editor model for all Editor models to inherit from.
    /// </summary>
    public abstract class BaseEditorModel : Framework.LocalizationBaseModel
    {
        internal BaseEditorModel() { }

        /// <summary>Gets or sets the value of HTML element id.</summary>
        public string ID
        {
            // ID and InputName are plain auto-properties, not stored options, so they are not
            // serialised unless the renderer copies them in.
            get;
            set;
        }

        /// <summary>
        ///Gets or sets the value that will be used as the name attribute for the HTML input element if the widget is rendered on a DIV element.
        /// </summary>
        /// <value>
        /// The value that will be used as the name attribute for the HTML input element if the widget is rendered on a DIV element.
        /// </value>
        public string InputName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the widget element css height value. If height and width are not specified and the element type is input then the element css height and width are used.
        /// </summary>
        public string Width
        {
            get { return GetString("width"); }
            set { SetString("width", value); }
        }

        /// <summary>Gets or sets the element css  height. </summary>
        public string Height
        {
            get { return GetString("height"); }
            set { SetString("height", value); }
        }

        /// <summary>Gets or sets the primary value for the editor.</summary>
        public virtual object Value
        {
            get
            {
                // Strings are read back through the escape filter in reverse so callers see the
                // value as it was given.
                var retVal = GetValue<object>("value");
                if (retVal is string)
                {
                    retVal = FilterEscapeInValue(retVal as string, false);
                }
                return retVal;
            }
            set
            {
                if (value is string)
                {
                    value = FilterEscapeInValue((string)value, true);
                    // Script tags and comment openers are broken with backslashes so a value
                    // inside the inline script block cannot end it early.
                    if (Regex.IsMatch(value.ToString(), "<(/?script|!--)", RegexOptions.IgnoreCase))
                    {
                        value = Regex.Replace(value.ToString(), "<(/?script|!--)", "<\\$1", RegexOptions.IgnoreCase);
                    }
                }
                else if (value is long)
                {
                    value = value.ToString();
                }
                else if (value is ulong)
                {
                    value = value.ToString();
                }
                SetValue<object>("value", value);
            }
        }

        /// <summary>Gets or sets the value assigned to the rendered html element's tabindex attribute.</summary>
        public int? TabIndex
        {
            get { return GetInt("tabIndex"); }
            set { SetInt("tabIndex", value); }
        }

        /// <summary>Gets or sets whether the null value should be allowed as the value of the underlying widget.</summary>
        public bool AllowNullValue
        {
            get { return GetValue<bool>("allowNullValue"); }
            set { SetValue<bool>("allowNullValue", value); }
        }

        /// <summary>Gets or sets the null value to be used by the widget when there's no valid value for the underlying editor.</summary>
        public object NullValue
        {
            get { return GetValue<object>("nullValue"); }
            set { SetValue<object>("nullValue", value); }
        }

        /// <summary>Gets or sets whether the editor should be readonly.</summary>
        public bool ReadOnly
        {
            get { return GetValue<bool>("readOnly"); }
            set { SetValue<bool>("readOnly", value); }
        }

        /// <summary>Gets or sets whether the editor should be disabled.</summary>
        public bool Disabled
        {
            get { return GetValue<bool>("disabled"); }
            set { SetValue<bool>("disabled", value); }
        }

        /// <summary>Gets or sets options for the underlying
        /// igValidator jQuery widget.
        /// </summary>
        public EditorValidatorOptions ValidatorOptions
        {
            get { return GetModel<EditorValidatorOptions>("validatorOptions");}
            set { SetModel<EditorValidatorOptions>("validatorOptions", value);}
        }

        /// <summary>
        /// Gets or sets additional HTML attributes to include when rendering widget.
        /// </summary>
        public IDictionary<string, object> HtmlAttributes
        {
            get ;
            set ;
        }

        /// <summary>Gets the name of the widget.</summary>
        public abstract string WidgetName { get; }

        /// <summary>Gets a base ID for rendering WidgetId.</summary>
        public abstract string WidgetIdBase { get; }
    }
}
