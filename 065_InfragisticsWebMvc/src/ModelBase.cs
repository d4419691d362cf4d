using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Newtonsoft.Json;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Options and state store for the client controls. Every option lives in one store under its
    /// client-side name; the typed Get/Set members read and write it, and ToJson writes the store
    /// as the options object literal passed to the widget.
    /// </summary>
    public abstract class ModelBase : IModel
    {
        private readonly IDictionary<string, object> _store = new Dictionary<string, object>();

        /// <summary>
        /// The option store: client option name to value. Unset options have no entry.
        /// </summary>
        protected internal IDictionary<string, object> Store
        {
            get { return _store; }
        }

        #region Store access

        /// <summary>
        /// Writes a value; null removes the option so it is left out of the JSON.
        /// </summary>
        protected internal void SetObjectInternal(string name, object value)
        {
            if (value == null)
            {
                _store.Remove(name);
            }
            else
            {
                _store[name] = value;
            }
        }

        protected internal object GetObjectInternal(string name)
        {
            object value;
            return _store.TryGetValue(name, out value) ? value : null;
        }

        protected internal string GetString(string name)
        {
            object value = GetObjectInternal(name);
            if (value == null)
            {
                return null;
            }
            if (value is JSLiteral)
            {
                return ((JSLiteral)value).Value;
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        protected internal void SetString(string name, string value)
        {
            SetObjectInternal(name, value);
        }

        protected internal string GetStringWithEscapeFilter(string name)
        {
            return FilterEscapeInValue(GetString(name), false);
        }

        /// <summary>
        /// Stores a string through the escape filter, so its backslashes reach the client as
        /// written (plain strings are written without escaping the backslash).
        /// </summary>
        protected internal void SetStringWithEscapeFilter(string name, string value)
        {
            SetString(name, FilterEscapeInValue(value, true));
        }

        /// <summary>
        /// The escape filter: escape doubles each backslash; the reverse undoes it.
        /// </summary>
        protected internal string FilterEscapeInValue(string value, bool escape)
        {
            if (value == null)
            {
                return null;
            }
            return escape ? value.Replace("\\", "\\\\") : value.Replace("\\\\", "\\");
        }

        protected internal bool? GetBool(string name)
        {
            return GetNullable<bool>(name);
        }

        protected internal void SetBool(string name, bool? value)
        {
            SetObjectInternal(name, value);
        }

        protected internal int? GetInt(string name)
        {
            return GetNullable<int>(name);
        }

        protected internal void SetInt(string name, int? value)
        {
            SetObjectInternal(name, value);
        }

        protected internal long? GetLong(string name)
        {
            return GetNullable<long>(name);
        }

        protected internal void SetLong(string name, long? value)
        {
            SetObjectInternal(name, value);
        }

        protected internal double? GetDouble(string name)
        {
            return GetNullable<double>(name);
        }

        protected internal void SetDouble(string name, double? value)
        {
            SetObjectInternal(name, value);
        }

        protected internal char? GetChar(string name)
        {
            return GetNullable<char>(name);
        }

        protected internal void SetChar(string name, char? value)
        {
            SetObjectInternal(name, value);
        }

        private T? GetNullable<T>(string name) where T : struct
        {
            object value = GetObjectInternal(name);
            if (value == null)
            {
                return null;
            }
            if (value is T)
            {
                return (T)value;
            }
            T result;
            if (ConvertUtils.TryChangeType(value is JSLiteral ? ((JSLiteral)value).Value : value, out result))
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// Reads an enum option stored as its name; the name is matched without regard to case, so
        /// both the lower-case and the camelized forms read back.
        /// </summary>
        protected internal T? GetStringEnum<T>(string name) where T : struct
        {
            object value = GetObjectInternal(name);
            if (value == null)
            {
                return null;
            }
            if (value is T)
            {
                return (T)value;
            }
            T result;
            if (Enum.TryParse<T>(GetString(name), true, out result))
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// Stores an enum option as its lower-case name (for example "dropdown").
        /// </summary>
        protected internal void SetStringEnum<T>(string name, T? value) where T : struct
        {
            SetString(name, value.HasValue ? value.Value.ToString().ToLowerInvariant() : null);
        }

        /// <summary>
        /// Stores an enum option as its camelized name (for example "biState").
        /// </summary>
        protected internal void SetCamelizedStringEnum<T>(string name, T? value) where T : struct
        {
            SetString(name, value.HasValue ? Camelize(value.Value.ToString()) : null);
        }

        /// <summary>
        /// Reads a JavaScript literal option as the text that is written into the script.
        /// </summary>
        protected internal string GetJSLiteral(string name)
        {
            return GetString(name);
        }

        /// <summary>
        /// Stores text that is written into the options object as is (a function name, an object
        /// or array literal, and so on).
        /// </summary>
        protected internal void SetJSLiteral(string name, string value)
        {
            SetObjectInternal(name, value == null ? null : new JSLiteral(value));
        }

        /// <summary>
        /// Stores a brush option: either Brush JSON (an object or array literal), which is written
        /// as is, or a brush string such as a colour name, which is written quoted.
        /// </summary>
        protected internal void SetBrush(string name, string value)
        {
            if (value == null)
            {
                SetObjectInternal(name, null);
                return;
            }
            string trimmed = value.Trim();
            if (trimmed.StartsWith("{") || trimmed.StartsWith("["))
            {
                SetJSLiteral(name, trimmed);
            }
            else
            {
                SetJSLiteral(name, JsonFromString(value));
            }
        }

        protected internal T GetIEnumerable<T>(string name) where T : IEnumerable
        {
            object value = GetObjectInternal(name);
            return value is T ? (T)value : default(T);
        }

        protected internal IEnumerable GetIEnumerable(string name)
        {
            return GetObjectInternal(name) as IEnumerable;
        }

        protected internal void SetIEnumerable<T>(string name, T value) where T : IEnumerable
        {
            SetObjectInternal(name, value);
        }

        protected internal void SetIEnumerable(string name, IEnumerable value)
        {
            SetObjectInternal(name, value);
        }

        /// <summary>
        /// Whether the option holds a value of type T (an option such as groupSummaries may hold a
        /// bool or a list).
        /// </summary>
        protected internal bool ValidValueType<T>(string name)
        {
            return GetObjectInternal(name) is T;
        }

        protected internal T GetModel<T>(string name) where T : class
        {
            return GetObjectInternal(name) as T;
        }

        protected internal void SetModel<T>(string name, T value) where T : class
        {
            SetObjectInternal(name, value);
        }

        protected internal T GetValueModel<T>(string name) where T : class
        {
            return GetObjectInternal(name) as T;
        }

        protected internal T GetValue<T>(string name)
        {
            object value = GetObjectInternal(name);
            if (value == null)
            {
                return default(T);
            }
            if (value is T)
            {
                return (T)value;
            }
            T result;
            if (ConvertUtils.TryChangeType(value, out result))
            {
                return result;
            }
            return default(T);
        }

        protected internal void SetValue<T>(string name, T value)
        {
            SetObjectInternal(name, value);
        }

        #endregion // Store access

        /// <summary>
        /// The local schema transform: the rows of the query (any enumerable data source, such as
        /// a queryable or a plain list) cut down to the data members the model binds (its member
        /// paths), so only those columns are sent to the client. A nested path keeps its
        /// top-level member whole so the client can still follow it. A null query gives a result
        /// with no data.
        /// </summary>
        protected internal LargeJsonResult TransformData(IEnumerable<string> memberPaths, System.Collections.IEnumerable query)
        {
            LargeJsonResult result = new LargeJsonResult();
            result.JsonRequestBehavior = System.Web.Mvc.JsonRequestBehavior.AllowGet;
            if (query == null)
            {
                return result;
            }
            List<string> members = new List<string>();
            foreach (string path in memberPaths)
            {
                string member = path.Split('.')[0];
                if (!members.Contains(member))
                {
                    members.Add(member);
                }
            }
            List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
            foreach (object item in query)
            {
                Dictionary<string, object> row = new Dictionary<string, object>();
                foreach (string member in members)
                {
                    System.Reflection.PropertyInfo property = item == null ? null : item.GetType().GetProperty(member);
                    row[member] = property == null ? null : property.GetValue(item, null);
                }
                rows.Add(row);
            }
            result.Data = rows;
            return result;
        }

        #region JSON

        /// <summary>
        /// Converts the model to the JavaScript options object literal, for example
        /// { width: 200, theme: 'metro' }. An empty model gives an empty string.
        /// </summary>
        public virtual string ToJson()
        {
            return JsonFromModelStore(Store);
        }

        protected virtual string JsonFromModelStore(IDictionary<string, object> store)
        {
            if (store == null || store.Count == 0)
            {
                return string.Empty;
            }
            StringBuilder options = new StringBuilder();
            foreach (KeyValuePair<string, object> kvp in store)
            {
                string jsonVal = kvp.Value == null ? JsonFromString(null) : JsonFromObject(kvp.Value);
                // A null result leaves the option out.
                if (jsonVal != null)
                {
                    options.AppendFormat("{0}: {1}, ", kvp.Key, jsonVal);
                }
            }
            string json = options.ToString().TrimEnd(new char[] { ',', ' ' });
            if (string.IsNullOrEmpty(json))
            {
                return string.Empty;
            }
            return string.Format("{{ {0} }}", json);
        }

        /// <summary>
        /// Converts a stored value to the text pasted into the options literal.
        /// </summary>
        protected virtual string JsonFromObject(object o)
        {
            if (o == null)
            {
                return "null";
            }
            if (o is JSLiteral)
            {
                return ((JSLiteral)o).Value;
            }
            if (o is string)
            {
                return JsonFromString((string)o);
            }
            if (o is bool)
            {
                return JsonFromBool((bool)o);
            }
            if (o is char)
            {
                return JsonFromString(o.ToString());
            }
            if (o is Enum)
            {
                return JsonFromString(Camelize(o.ToString()));
            }
            if (o is double || o is float || o is decimal)
            {
                return JsonFromDouble(Convert.ToDouble(o, CultureInfo.InvariantCulture));
            }
            if (o is int || o is long || o is short || o is byte || o is uint || o is ulong || o is ushort || o is sbyte)
            {
                return Convert.ToString(o, CultureInfo.InvariantCulture);
            }
            if (o is DateTime)
            {
                return JsonFromDateTime((DateTime)o);
            }
            if (o is ModelBase)
            {
                string json = ((ModelBase)o).ToJson();
                return string.IsNullOrEmpty(json) ? null : json;
            }
            if (o is IModel)
            {
                return ((IModel)o).ToJson();
            }
            if (o is IDictionary)
            {
                return JsonFromDictionary((IDictionary)o);
            }
            if (o is IEnumerable)
            {
                return JsonFromIEnumerable((IEnumerable)o);
            }
            return JsonConvert.SerializeObject(o);
        }

        /// <summary>
        /// Strings are written in single quotes. Single quotes and line breaks are escaped; the
        /// backslash is not.
        /// </summary>
        protected virtual string JsonFromString(string s)
        {
            if (s == null)
            {
                return "null";
            }
            return "'" + s.Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n") + "'";
        }

        protected virtual string JsonFromBool(bool b)
        {
            return b ? "true" : "false";
        }

        protected virtual string JsonFromDouble(double d)
        {
            if (double.IsNaN(d))
            {
                return "NaN";
            }
            if (double.IsPositiveInfinity(d))
            {
                return "Infinity";
            }
            if (double.IsNegativeInfinity(d))
            {
                return "-Infinity";
            }
            return d.ToString("R", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// JavaScript Date months are zero-based, so March is written as 2.
        /// </summary>
        protected virtual string JsonFromDateTime(DateTime date)
        {
            return string.Format(CultureInfo.InvariantCulture, "new Date({0}, {1}, {2}, {3}, {4}, {5}, {6})",
                date.Year, date.Month - 1, date.Day, date.Hour, date.Minute, date.Second, date.Millisecond);
        }

        protected virtual string JsonFromIEnumerable(IEnumerable a)
        {
            List<string> items = new List<string>();
            foreach (object o in a)
            {
                string s = o == null ? "null" : JsonFromObject(o);
                if (s != null)
                {
                    items.Add(s);
                }
            }
            return "[" + string.Join(", ", items.ToArray()) + "]";
        }

        protected virtual string JsonFromDictionary(IDictionary d)
        {
            List<string> items = new List<string>();
            foreach (DictionaryEntry e in d)
            {
                string s = e.Value == null ? "null" : JsonFromObject(e.Value);
                if (s != null)
                {
                    items.Add(JsonConvert.ToString(Convert.ToString(e.Key, CultureInfo.InvariantCulture)) + ": " + s);
                }
            }
            return "{" + string.Join(", ", items.ToArray()) + "}";
        }

        #endregion // JSON

        /// <summary>
        /// Lower-cases the first character: "BiState" becomes "biState".
        /// </summary>
        protected internal string Camelize(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return s;
            }
            return char.ToLowerInvariant(s[0]) + s.Substring(1);
        }

        /// <summary>
        /// A stored value that is written into the options literal as is.
        /// </summary>
        internal sealed class JSLiteral
        {
            public JSLiteral(string value) { Value = value; }
            public string Value { get; private set; }
            public override string ToString() { return Value; }
        }
    }
}
