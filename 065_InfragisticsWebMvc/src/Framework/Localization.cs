namespace Infragistics.Web.Mvc.Framework
{
    /// <summary>
    /// Base for feature-level wrappers that only expose a locale option. Derived types pass
    /// themselves as TOut, so the fluent methods return the concrete wrapper.
    /// </summary>
    public abstract class LocalizationFeatureWrapper<T, TOut> where T : Infragistics.Web.Mvc.Framework.LocalizationBaseModel, new()
    where TOut : Infragistics.Web.Mvc.Framework.LocalizationFeatureWrapper<T, TOut>
    {
        /// <summary>
        /// The model is created eagerly through the new() constraint, so Locale can be called at
        /// once without any setup.
        /// </summary>
        internal T f = new T();
        /// <summary>
        /// The feature wrappers name the same model _component, Feature or Model.
        /// </summary>
        internal T _component { get { return f; } }
        protected T Feature { get { return f; } }
        protected T Model { get { return f; } }
        /// <summary>
        /// The cast returns the wrapper only when the runtime type is TOut. If a derived class
        /// names a different TOut, the result is null and chaining fails at the next call.
        /// </summary>
        public TOut Locale(string locale) { f.Locale = locale; return this as TOut; }
    }
    /// <summary>
    /// Base for widget wrappers that set language, regional and locale options on a model supplied
    /// from outside.
    /// </summary>
    public abstract class LocalizationBaseWrapper<T, TOut> where T : Infragistics.Web.Mvc.Framework.LocalizationBaseModel, new()
    where TOut : Infragistics.Web.Mvc.Framework.LocalizationBaseWrapper<T, TOut>
    {
        /// <summary>
        /// Model is not created here. It must be assigned before Language, Regional or Locale is
        /// called, or those calls throw NullReferenceException.
        /// </summary>
        public T Model { get; set; }
        /// <summary>
        /// Each setter overwrites the earlier value and returns the wrapper for chaining, so the
        /// last call wins.
        /// </summary>
        public TOut Language(string language) { Model.Language = language; return this as TOut; }
        public TOut Regional(string regional) { Model.Regional = regional; return this as TOut; }
        public TOut Locale(string locale) { Model.Locale = locale; return this as TOut; }
    }
    /// <summary>
    /// Widget options shared by localizable widgets. Language and Regional are stored as plain
    /// strings, while Locale is stored as a raw JavaScript literal.
    /// </summary>
    public class LocalizationBaseModel : Infragistics.Web.Mvc.ModelWidgetBase
    {
        public string Language {
            get { return GetString("language"); }
            set { SetString("language", value); }
        }
        public string Regional {
            get { return GetString("regional"); }
            set { SetString("regional", value); }
        }
        public string Locale {
            get {
                // The stored literal keeps one delimiter character at each end. The getter drops
                // the first and the last. For example, a stored literal of length 7 comes back as
                // the 5 characters between them.
                string literal = GetJSLiteral("locale");
                // A literal of length 0 or 1 has nothing between its ends, so it reads as null. A
                // literal of exactly length 2 passes this check and gives an empty string, not
                // null.
                if (literal != null && literal.Length > 1)
                {
                    // Substring(1, Length - 2) takes everything between the first and last
                    // characters. The length check above keeps the count from going negative.
                    return literal.Substring(1, literal.Length - 2);
                }
                return null;
            }
            set {
                // Any value shorter than 4 characters, null included, is stored as null. So short
                // or blank input clears the option instead of writing a malformed literal.
                if (value == null || value.Length < 4)
                {
                    value = null;
                }
                else if (value[value.Length - 1] == ',')
                {
                    value = value.Substring(0, value.Length - 1);
                }
                // The value is written as a raw JavaScript literal, not as a quoted string like
                // Language and Regional. The caller's text must already be a valid literal once
                // the comma is trimmed.
                SetJSLiteral("locale", value);
            }
        }
    }
}
