using System;
using Infragistics.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    //#: Widgets\IG.GridEditColumnSetting.jqueryui.js
    //#: Widgets\IG.GridEditColumnSetting.js

    /// <summary>
    /// Represent editing settings for a column.
    /// </summary>
    public abstract class ColumnEditingSettingBase : ColumnSetting
    {
        /// <summary>
        /// Gets or sets the built-in editor type of the editing UI.
        /// </summary>
        /// <remarks>
        /// Defaults to 'Default'.
        /// </remarks>
        public ColumnEditorType? EditorType
        {
            get
            {
                // The stored string is lower-cased by the setter, so parsing ignores case to map
                // it back onto the enum.
                if (GetString("editorType") != null)
                {
                    return (ColumnEditorType)Enum.Parse(typeof(ColumnEditorType), GetString("editorType"), true);
                }
                return null;
            }
            set
            {
                // Enum names are written in lower case because the client widget expects values
                // such as "text" or "combo".
                SetString("editorType", value == null ? null : ((ColumnEditorType)value).ToString().ToLower());
            }
        }
        /// <summary>
        /// Gets or sets the provider function of the editing UI.
        /// </summary>
        public string EditorProvider
        {
            get
            {
                // Stored as a JavaScript literal, so the provider text is emitted as code rather
                // than as a quoted string.
                return GetJSLiteral("editorProvider");
            }
            set
            {
                SetJSLiteral("editorProvider", value);
            }
        }

        /// <summary>
        /// Gets or sets the editor settings when <see cref="EditorType"/> is 'text'.
        /// </summary>
        public TextEditorModel TextEditorOptions
        {
            get
            {
                // All typed editor option properties share the one "editorOptions" key, so setting
                // one replaces whichever was set before.
                return GetModel<TextEditorModel>("editorOptions");
            }
            set
            {
                SetModel<TextEditorModel>("editorOptions", value);
            }
        }

        /// <summary>
        /// Gets or sets the editor settings when <see cref="EditorType"/> is 'mask'.
        /// </summary>
        public MaskEditorModel MaskEditorOptions
        {
            get
            {
                return GetModel<MaskEditorModel>("editorOptions");
            }
            set
            {
                SetModel<MaskEditorModel>("editorOptions", value);
            }
        }

        /// <summary>
        /// Gets or sets the editor settings when <see cref="EditorType"/> is 'date'.
        /// </summary>
        public DateEditorModel DateEditorOptions
        {
            get
            {
                return GetModel<DateEditorModel>("editorOptions");
            }
            set
            {
                SetModel<DateEditorModel>("editorOptions", value);
            }
        }

        /// <summary>
        /// Gets or sets the editor settings when <see cref="EditorType"/> is 'timepicker'.
        /// </summary>
        public TimePickerModel TimePickerOptions
        {
            get
            {
                return GetModel<TimePickerModel>("editorOptions");
            }
            set
            {
                SetModel<TimePickerModel>("editorOptions", value);
            }
        }

        /// <summary>
        /// Gets or sets the editor settings when <see cref="EditorType"/> is 'numeric'.
        /// </summary>
        public NumericEditorModel NumericEditorOptions
        {
            get
            {
                return GetModel<NumericEditorModel>("editorOptions");
            }
            set
            {
                SetModel<NumericEditorModel>("editorOptions", value);
            }
        }

        /// <summary>
        /// Gets or sets the editor settings when <see cref="EditorType"/> is 'checkbox'.
        /// </summary>
        public CheckBoxEditorModel CheckBoxEditorOptions
        {
            get
            {
                return GetModel<CheckBoxEditorModel>("editorOptions");
            }
            set
            {
                SetModel<CheckBoxEditorModel>("editorOptions", value);
            }
        }

        /// <summary>
        /// Gets or sets the editor settings when <see cref="EditorType"/> is 'combo'.
        /// </summary>
        public ComboModel ComboEditorOptions
        {
            get
            {
                return GetModel<ComboModel>("editorOptions");
            }
            set
            {
                SetModel<ComboModel>("editorOptions", value);
            }
        }

        /// <summary>
        /// Gets or sets the built-in or custom editor options widget defined in editorType option.
        /// </summary>
        public string EditorOptions
        {
            get
            {
                // The stored literal is wrapped in braces; stripping the first and last character
                // returns the inner text, e.g. "{a:1}" gives "a:1".
                string value = GetJSLiteral("editorOptions");
                if (value != null && value.Length > 1)
                    return value.Substring(1, value.Length - 2);
                return null;
            }
            set
            {
                // Inputs shorter than three characters are treated as empty and remove the option,
                // since no useful "key:value" fits in fewer.
                if (value == null || value.Length < 3)
                {
                    value = null; // Remove editorOptions option.
                }
                else
                {
                    // A trailing comma is dropped before wrapping so the result is a valid object
                    // literal, e.g. "a:1," becomes "{a:1}".
                    if (value[value.Length - 1] == ',')
                    {
                        value = value.Substring(0, value.Length - 1);
                    }
                    value = "{" + value + "}";
                }

                SetJSLiteral("editorOptions", value);
            }
        }
    }
    /// <summary>
    /// TOut is the concrete wrapper type, so each fluent method can return the derived type for
    /// chaining.
    /// </summary>
    public abstract class ColumnEditingSettingWrapperBase<T, TOut> where T : ColumnEditingSettingBase, new() where TOut : ColumnEditingSettingWrapperBase<T, TOut>
    {
        /// <summary>
        /// Gets the edit setting.
        /// </summary>
        public T Setting
        {
            get { return s; }
        }

        /// <summary>
        /// Sets the built-in editor type of the editing UI.
        /// </summary>
        /// <param name="type">
        /// Editor type which is defined by ColumnEditorType: Default, Text, Checkbox, Mask, Date, TimePicker, Numeric, Combo.
        /// </param>
        /// <remarks>
        /// Defaults to 'Default'.
        /// </remarks>
        public TOut EditorType(ColumnEditorType type)
        {
            s.EditorType = type;
            return this as TOut;
        }

        /// <summary>
        /// Sets the provider function of the editing UI.
        /// </summary>
        /// <param name="provider">The function returns a editor object with three required methods: 'editCellStarting', 'editCellEnding' and 'getEditValue'.</param>
        /// <returns></returns>
        public TOut EditorProvider(string provider)
        {
            s.EditorProvider = provider;
            return this as TOut;
        }

        /// <summary>
        /// Sets the text options for the editing UI.
        /// </summary>
        /// <param name="options">A string representing the options the editor type takes, defined as a JavaScript object literal, e.g. "{ allowNull: false }"</param>
        /// <returns></returns>
        public TOut EditorOptions(string options)
        {
            s.EditorOptions = options;
            return this as TOut;
        }

        /// <summary>
        /// Sets the key used to match the column specific editing settings with a column - should match the Key on the corresponding ColumnSettingWrapper associated with a given column
        /// </summary>
        /// <param name="key">The key associated with the column to which the current editing settings should be applied</param>
        /// <returns></returns>
        public TOut ColumnKey(string key)
        {
            s.ColumnKey = key;
            return this as TOut;
        }

        /// <summary>
        /// Each wrapper owns one setting instance, created at construction and exposed through
        /// Setting.
        /// </summary>
        protected T s = new T();

        /// <summary>
        /// Executes the specified EditorOptions wrapper action on the provided object.
        /// </summary>
        /// <returns></returns>
        /// <param name="wrapperAction">Wrapper Action.</param>
        /// <param name="param">Object to to create the wrapper from.</param>
        protected TOut ExecuteWrapperAction<T1>(Action<T1> wrapperAction, object param)
        {
            // T1 must have a public constructor taking exactly one argument of the type of param,
            // or CreateInstance throws at run time.
            var wrapper = (T1)Activator.CreateInstance(typeof(T1), new object[] { param } );
            wrapperAction(wrapper);
            return this as TOut;
        }
    }
}
