using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Globalization;
using System.Text.RegularExpressions;


namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Options and State store for the client Controls
    /// </summary>
    public abstract class MobileModelBase : ModelBase
    {
        /// <summary>
        /// Exposes an ID property to specify on a model, than can be referenced in the generation of the markup/ServerJsonSerializer
        /// </summary>
        public string ID
        {
            get;
            set;
        }

        /// <summary>
        /// The name of the form field that posts the widget's value (set by the For helpers from
        /// the bound expression); it stays out of the options.
        /// </summary>
        public string InputName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the name of the element that can be used as the id for the client component
        /// </summary>
        public virtual string IdName
        {
            get { return string.Empty; }
        }

        public static string JQueryMobileNamespace
        {
            get
            {
                // Per-request jQuery Mobile namespace. Without an HttpContext this throws, and an
                // unset value reads as empty.
                if (HttpContext.Current.Items["jqmNS"] != null)
                {
                    return HttpContext.Current.Items["jqmNS"] as string;
                }
                return string.Empty;
            }
            set
            {
                HttpContext.Current.Items["jqmNS"] = value;
            }
        }

        public virtual string Selector
        {
            get;
            set;
        }

        /// <summary>
        /// A model with an IdName renders its options as separate data- attributes. Others render
        /// as one JSON-like attribute under their parent key.
        /// </summary>
        bool TopLevel
        {
            get { return IdName.Length > 0; }
        }

        /// <summary>
        /// Method for converting an object to a string. Use with caution - can consume many resources if not checking the inbound object type first 
        /// and using the exact type if known.
        /// </summary>
        /// <param name="o">An object (string, int, IEnumerable, etc) to convert to string</param>
        /// <returns></returns>
        protected virtual object HtmlStringFromObject(object o)
        {
            return HtmlStringFromObject("", o);
        }

        protected virtual object HtmlStringFromObject(string key, object o)
        {
            if (o is string)
            {
                return HtmlStringFromString(o as string);
            }
            else if (o is bool)
            {
                return HtmlStringFromBool((bool)o);
            }
            else if (o is int)
            {
                return HtmlStringFromInt((int)o);
            }
            else if (o is double)
            {
                return HtmlStringFromDouble((double)o);
            }
            else if (o is DateTime)
            {
                return HtmlStringFromDateTime((DateTime)o);
            }
            else if (o is IEnumerable)
            {
                return HtmlStringFromIEnumerable(o as IEnumerable);
            }
            else if (o is MobileModelBase)
            {
                return (o as MobileModelBase).ToHtmlAttributes(key);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Converts a string into the html attribute required string. Primarily needed for inner quotes, 
        /// but can be overridden for special handling
        /// </summary>
        /// <param name="s">The string to convert</param>
        /// <returns>An html attribute friendly string</returns>
        protected virtual string HtmlStringFromString(string s)
        {
            // A null value is written as the literal text null, so the client reads a null and not
            // an empty string.
            if (s == null)
            {
                return "null";
            }
            // Only single quotes are escaped. Double quotes and backslashes pass through
            // unchanged.
            return s.Replace("'", "\\'");
        }

        /// <summary>
        /// Converts a boolean value into the html attribute required string
        /// </summary>
        /// <param name="b">The boolean value to convert</param>
        /// <returns>An html attribute friendly string</returns>
        protected virtual string HtmlStringFromBool(bool b)
        {
            // bool.ToString gives True or False, and lowering it gives JavaScript true or false.
            return b.ToString().ToLower();
        }

        /// <summary>
        /// Converts an int value into the html attribute required string
        /// </summary>
        /// <param name="i">The int value to convert</param>
        /// <returns>An html attribute friendly string</returns>
        protected virtual string HtmlStringFromInt(int i)
        {
            // Invariant culture keeps digits free of locale group separators.
            return i.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts an double value into the html attribute required string
        /// </summary>
        /// <param name="d">The double value to convert</param>
        /// <returns>An html attribute friendly string</returns>
        protected virtual string HtmlStringFromDouble(double d)
        {
            if (double.IsNaN(d))
            {
                // NaN is written as a JavaScript expression, because NaN has no numeric literal
                // form.
                return "Number.NaN";
            }
            // Invariant culture keeps the decimal point, for example 2.5, where some locales would
            // write 2,5.
            return d.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Converts an DateTime value into the html attribute required string
        /// </summary>
        /// <param name="date">The DateTime value to convert</param>
        /// <returns>An html attribute friendly string</returns>
        protected virtual string HtmlStringFromDateTime(DateTime date)
        {
            // JavaScript Date months are zero-based, so March, which is 3, is written as 2.
            return string.Format("new Date({0}, {1}, {2}, {3}, {4}, {5}, {6})", date.Year, date.Month - 1, date.Day, date.Hour, date.Minute, date.Second, date.Millisecond);
        }

        /// <summary>
        /// Converts all items in an IEnumerable to an array of values as a single string for an html attribute. 
        /// IEnumerable items are converted using the HtmlStringFromObject method.
        /// </summary>
        /// <param name="a">An IEnumerable to convert</param>
        /// <returns>An html attribute friendly string</returns>
        protected virtual object HtmlStringFromIEnumerable(IEnumerable a)
        {
            // Items are joined as "a, b, " and the trailing ", " is cut off. Items whose
            // conversion returns null are dropped.
            StringBuilder sb = new StringBuilder();
            IDictionary<string, object> items = new Dictionary<string, object>();
            foreach (object o in a)
            {
                object s = HtmlStringFromObject(o);
                if (s != null && s is string)
                {
                    sb.AppendFormat(o is string ? "\"{0}\", " : "{0}, ", o is string ? ((string)s).Replace("\"", "\\\"") : s);
                }
                else if (s != null && s is IDictionary<string, object>)
                {
                    foreach (var kvp in s as IDictionary<string, object>)
                    {
                        sb.AppendFormat("{0}, ", kvp.Value);
                    }
                }
            }
            string ret = sb.ToString();
            // An empty sequence, or one where every item converts to null, returns null, so the
            // caller emits no attribute.
            if (string.IsNullOrEmpty(ret)) return null;
            // The array is wrapped under key "0". In nested output the parent writes that value
            // without quotes. Example: {1,2} becomes "[ 1, 2 ]".
            items.Add("0", string.Format("[ {0} ]", ret.Substring(0, ret.Length - 2)));
            return items;
        }

        /// <summary>
        /// Uses the <see cref="HtmlStringFromObject"/> method to convert all the object properties and values to
        /// html friendly key/value pairs.
        /// </summary>
        /// <returns>A key, value pair collection</returns>
        public IDictionary<string, object> ToHtmlAttributes()
        {

            return HtmlFromModelStore("", Store);
        }

        public IDictionary<string, object> ToHtmlAttributes(string key)
        {

            return HtmlFromModelStore(key, Store);
        }

        protected virtual IDictionary<string, object> HtmlFromModelStore(string key, IDictionary<string, object> store)
        {
            IDictionary<string, object> o = new Dictionary<string, object>();
            // An empty store returns no attributes at all, not even the nested attribute under
            // key.
            if (store.Count == 0)
            {
                return o;
            }

            var nsPrefix = "data-";
            // The namespace goes after "data-". With namespace "mobile-" and key searchPreset, the
            // attribute is data-mobile-search-preset.
            if (!string.IsNullOrEmpty(JQueryMobileNamespace))
            {
                nsPrefix += JQueryMobileNamespace;
            }

            string op = "";
            foreach (KeyValuePair<string, object> kvp in store)
            {
                object val;
                if (kvp.Value == null)
                {
                    val = HtmlStringFromString(null);
                }
                else
                {
                    val = HtmlStringFromObject(kvp.Key, kvp.Value);
                }
                // NPE handled when value was not set
                if (val is string)
                {
                    if (TopLevel)
                    {
                        // converts strings like "searchPreset" camelCase to "search-preset" dash-separated
                        o.Add(nsPrefix + ToJqmAttributeString(kvp.Key), (string)val);
                    }
                    else
                    {
                        if (op.Length > 0)
                        {
                            op += ",";
                        }
                        // Nested string values are written quoted inside the object literal, with
                        // double quotes escaped. Other values are written raw.
                        if (kvp.Value is string)
                        {
                            op += "\"" + kvp.Key + "\":\"" + ((string)val).Replace("\"", "\\\"") + "\"";
                        }
                        else
                        {
                            op += "\"" + kvp.Key + "\":" + val;
                        }
                    }
                }
                else if (val is IDictionary<string, object>)
                {
                    // in the case of a key:value of searchPreset:{searchPreset:'contains'}, the structure needs to be flattened
                    if (TopLevel)
                    {
                        foreach (KeyValuePair<string, object> vb in (val as IDictionary<string, object>))
                        {
                            // A key that matches its parent key is taken as an already prefixed
                            // attribute and copied as is. Other keys are renamed after the parent.
                            if (vb.Key != kvp.Key)
                            {
                                o.Add(nsPrefix + ToJqmAttributeString(kvp.Key), vb.Value);
                            }
                            else
                            {
                                // A duplicate key in o makes Dictionary.Add throw. This also
                                // applies when two entries map to the same attribute name.
                                o.Add(vb);
                            }
                        }
                    }
                    else
                    {
                        if (op.Length > 0)
                        {
                            op += ",";
                        }
                        foreach (KeyValuePair<string, object> vb in (val as IDictionary<string, object>))
                        {
                            // Dictionary values are written raw, without quotes, which is why
                            // arrays and nested objects stay valid literals.
                            op += "\"" + kvp.Key + "\":" + vb.Value;
                        }
                    }
                }
            }
            if (!TopLevel)
            {
                // Nested models produce one attribute named after the parent key, holding a {...}
                // literal of all their options.
                o.Add(nsPrefix + ToJqmAttributeString(key), "{" + op + "}");
            }
            return o;
        }


        /// <summary>
        /// Each run of capitals becomes a dash plus lowercase. Example: searchPreset becomes
        /// search-preset, and URLPath becomes -urlpath.
        /// </summary>
        private Regex _convert = new Regex(@"[A-Z]+");
        protected virtual string ToJqmAttributeString(string option)
        {
            return _convert.Replace(option, AddDash);
        }
        private string AddDash(Match match)
        {
            return "-" + match.Value.ToLower();
        }
    }
}
