/*
 * Part of the suite helper class: it holds a case-insensitive table that maps editor template
 * names and CLR primitive type names to editor category strings, and it offers the Zoombar entry
 * points. The overload that takes an id and a model checks its arguments, writes the id and
 * converted attributes onto the caller's model, and renders markup at once. The other overloads
 * return a ZoombarWrapper that is configured by chaining and rendered later.
 */
namespace Infragistics.Web.Mvc
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Newtonsoft.Json;
    using System.Web.Mvc;

    public partial class InfragisticsSuite<TModel>
    {
        /// <summary>
        /// Keys are compared with OrdinalIgnoreCase, so "datetime" finds "DateTime". typeof(x).Name
        /// yields CLR names such as "Int32", "Single" and "Boolean", not C# keywords. A key that
        /// repeats another, ignoring case, would make the static initializer throw.
        /// </summary>
        private static readonly Dictionary<string, string> _typeMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "Collection", "Collection" },
            { "EmailAddress", "Text" },
            { "HiddenInput", "Skip" },
            { "MultilineText", "Text" },
            { "Password", "Text" },
            { "PhoneNumber", "Text" },
            { "Text", "Text" },
            { "Url", "Text" },
            { "Date", "Date" },
            { "DateTime", "DateTime" },
            { "DateTime-local", "DateTime" },
            { "Time", "DateTime" },
            { typeof(byte).Name, "Numeric" },
            { typeof(sbyte).Name, "Numeric" },
            { typeof(short).Name, "Numeric" },
            { typeof(ushort).Name, "Numeric" },
            { typeof(int).Name, "Numeric" },
            { typeof(uint).Name, "Numeric" },
            { typeof(long).Name, "Numeric" },
            { typeof(ulong).Name, "Numeric" },
            { typeof(float).Name, "Numeric" },
            { typeof(double).Name, "Numeric" },
            { typeof(bool).Name, "Bool" },
            { typeof(decimal).Name, "Numeric" },
            { typeof(string).Name, "Text" },
            { typeof(object).Name, "Skip" }
        };

        public MvcHtmlString Zoombar(string id, ZoombarModel zoombarModel, object htmlAttributes)
        {
            // A null id gives ArgumentNullException. An empty id gives ArgumentException.
            // Whitespace-only ids pass both checks.
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            if (id == String.Empty)
            {
                throw new ArgumentException(SR.GetString("Common_IdCannotBeEmpty"));
            }

            if (zoombarModel == null)
            {
                throw new ArgumentNullException("zoombarModel");
            }

            // The caller's model is changed in place, so any ID or HtmlAttributes it already had
            // are overwritten.
            zoombarModel.ID = id;
            zoombarModel.HtmlAttributes = HelperExtensions.AnonymousObjectToAttributes(this.Helper, htmlAttributes);
            return MvcHtmlString.Create(new ZoombarRenderer(this.Helper, zoombarModel).Render());
        }

        /// <summary>
        /// ig:Zoombar HtmlHelper Extension.
        /// </summary>
        public ZoombarWrapper Zoombar()
        {
            return new ZoombarWrapper(this.Helper);
        }

        /// <summary>
        /// ig:Zoombar HtmlHelper Extension.
        /// </summary>
        /// <param name="htmlAttributes">Html attributes for the rendered string.</param>
        public ZoombarWrapper Zoombar(IDictionary<string, object> htmlAttributes)
        {
            // The dictionary is passed as given. The object overload below first turns an
            // anonymous object's properties into a dictionary.
            return new ZoombarWrapper(this.Helper).HtmlAttributes(htmlAttributes);
        }

        /// <summary>
        /// ig:Zoombar HtmlHelper Extension.
        /// </summary>
        /// <param name="htmlAttributes">Html attributes object for the rendered string.</param>
        public ZoombarWrapper Zoombar(object htmlAttributes)
        {
            return new ZoombarWrapper(this.Helper).HtmlAttributes(HelperExtensions.AnonymousObjectToAttributes(this.Helper, htmlAttributes));
        }
    }
}
