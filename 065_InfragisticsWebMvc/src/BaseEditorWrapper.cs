using System;
using System.Collections.Generic;
using System.Web.Mvc;
using Infragistics.Web.Mvc.Framework;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Base wrapper class for <see cref="BaseEditorModel"/>
    /// </summary>
    public abstract class BaseEditorWrapper<T, TOut> : Framework.LocalizationBaseWrapper<T, TOut> where T : BaseEditorModel, new () where TOut : BaseEditorWrapper<T, TOut>
    {
        internal HtmlHelper _helper;

        internal abstract MvcHtmlString RenderInternal(bool useExistingElement = false);

        public BaseEditorWrapper(HtmlHelper helper)
        {
            _helper = helper;
            // Every wrapper starts from a fresh model; the option-only wrappers replace it
            // afterwards in their own constructors.
            Model = new T();
        }

        /// <summary>Sets ID of the <see cref="BaseEditorModel"/> Model to the value provided.</summary>
        public TOut ID(string id) { Model.ID = id; return this as TOut; }

        /// <summary>Sets InputName of the <see cref="BaseEditorModel"/> Model to the value provided.</summary>
        /// <param name="inputName">The value that will be used as the name attribute for the HTML input element if the widget is rendered on a DIV element.</param>
        /// <returns></returns>
        public TOut InputName(string inputName) { Model.InputName = inputName; return this as TOut; }

        /// <summary>Sets Width of the <see cref="BaseEditorModel"/> Model to the value provided.</summary>
        public TOut Width(string width) { Model.Width = width; return this as TOut; }

        /// <summary>Sets Height of the <see cref="BaseEditorModel"/> Model to the value provided.</summary>
        public TOut Height(string height) { Model.Height = height; return this as TOut; }

        /// <summary>Sets TabIndex of the <see cref="BaseEditorModel"/> Model to the value provided.</summary>
        public TOut TabIndex(int? value) { Model.TabIndex = value; return this as TOut; }

        /// <summary>Sets Width of the <see cref="BaseEditorModel"/> Model to the value provided.</summary>
        public TOut Width(int width) { Model.Width = System.Convert.ToString(width); return this as TOut; }

        /// <summary>Sets Height of the <see cref="BaseEditorModel"/> Model to the value provided.</summary>
        public TOut Height(int height) { Model.Height = System.Convert.ToString(height); return this as TOut; }

        /// <summary>Sets AllowNullValue of the <see cref="BaseEditorModel"/> Model to the value provided.</summary>
        /// <param name="value">Whether or not nulls can be typed into the widget's editor.</param>
        public TOut AllowNullValue(bool value) { Model.AllowNullValue = value; return this as TOut; }

        /// <summary>Sets ReadOnly of the <see cref="BaseEditorModel"/> Model to the value provided.</summary>
        /// <param name="value">Whether or not the editor is readonly.</param>
        public TOut ReadOnly(bool value) { Model.ReadOnly = value; return this as TOut; }

        /// <summary>Sets Disabled of the <see cref="BaseEditorModel"/> Model to the value provided.</summary>
        /// <param name="value">Whether or not the editor is disabled.</param>
        public TOut Disabled(bool value) { Model.Disabled = value; return this as TOut; }

        /// <summary>Sets NullValue of the <see cref="BaseEditorModel"/> Model to the value provided.</summary>
        /// <param name="value">
        /// The default value to be displayed when the widgets value is null. The default value is null. 
        /// This value also determines the format of the widgets value after serialization.
        /// </param>
        public TOut NullValue(object value) { Model.NullValue = value; return this as TOut; }

        /// <summary>Sets Value of the <see cref="BaseEditorModel"/> Model to the value provided.</summary>
        public TOut Value(object value) { Model.Value = value; return this as TOut; }

        /// <summary>Sets additional HTML attributes.</summary>
        /// <param name="values">A dictionary of key-values to render.</param>
        public TOut HtmlAttributes(IDictionary<string, object> values) { Model.HtmlAttributes = values; return this as TOut; }

        /// <summary>Sets the options for the editor's validator (igValidator).</summary>
        /// <param name="action">The wrapper action which is used to set the options.</param>
        /// <returns></returns>
        public TOut ValidatorOptions(Action<EditorValidatorOptionsWrapper> action)
        {
            if (action != null)
            {
                // The validator options object read here is the one the action edits, so changes
                // land on the model when the getter returns the stored instance.
                var wrapper = new EditorValidatorOptionsWrapper(Model.ValidatorOptions);
                action(wrapper);
            }
            // A null action is ignored and the wrapper is returned unchanged.
            return (TOut)this;
        }

        /// <summary>Sets client-side event subscriptions.</summary>
        /// <param name="events">A dictionary of key-values events in which the key is the name of the event and value is the JavaScript function to be wired up for the event.</param>
        /// <returns></returns>
        public TOut ClientEvents(Dictionary<string, string> events) { Model.ClientEvents = events; return this as TOut; }

        /// <summary>Sets client-side event subscriptions (singular)</summary>
        /// <param name="eventName">specifies the name of the event in the widget's options</param>
        /// <param name="jsFunction">specifies the JavaScript function to be wired up for the event</param>
        /// <returns></returns>
        public TOut AddClientEvent(string eventName, string jsFunction)
        {
            Model.AddClientEvent(eventName, jsFunction);
            return this as TOut;
        }
    }
}
