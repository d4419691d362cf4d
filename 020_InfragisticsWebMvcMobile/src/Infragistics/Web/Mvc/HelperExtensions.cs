/*
 * Extension helpers that MVC HTML helpers use to read a model field from a lambda, to make IDs
 * that count up within one request, to find a model property's attributes by reflection, to parse
 * enum names, and to turn anonymous objects into attribute dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Linq.Expressions;
using System.Reflection;
using System.Web;
using System.ComponentModel;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Contains extensions that HTMLHelpers can use
    /// </summary>
    internal static class HelperExtensions
    {
        /// <summary>
        /// The name comes back as the full HTML field name, so it includes the template prefix. The
        /// value comes from the model metadata.
        /// </summary>
        internal static void GetNameValueFromExpression<TModel, TValue>(
            this HtmlHelper<TModel> helper,
            Expression<Func<TModel, TValue>> expression,
            out string name,
            out object value
            )
        {
            // extract the string name of the passed field/property
            string expressionString = ExpressionHelper.GetExpressionText(expression);
            // modify the string with the viewdata name
            name = GetFullName(helper, expressionString);

            // get the value from the object
            ModelMetadata metadata = ModelMetadata.FromLambdaExpression(expression, helper.ViewData);
            if (metadata.Model != null)
            {
                value = (TValue)metadata.Model;
            }
            else
            {
                // A null model gives default(TValue), so a value type comes back as zero or false,
                // not null.
                value = default(TValue);
            }
        }

        internal static string GenerateSequentialID(this HtmlHelper helper, string prefix)
        {
            if (string.IsNullOrEmpty(prefix))
            {
                throw new ArgumentException("Prefix should not be null or empty.");
            }

            // The counter is kept in HttpContext.Current.Items under one key for each prefix, so
            // it lasts only for the current request. With the prefix "grid", the first call
            // returns "grid1" and the next returns "grid2".
            string key = "__ig__" + prefix + "_helper_counter";
            int i;
            if (HttpContext.Current.Items.Contains(key))
            {
                i = (int)HttpContext.Current.Items[key] + 1;
            }
            else
            {
                i = 1;
            }

            HttpContext.Current.Items[key] = i;
            return prefix + i;
        }

        internal static object[] GetDataAnnotationAttributes(this HtmlHelper helper, string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            string[] props = null;
            int j = 0;

            // A dotted name such as "Address.City" is split into parts. The first part is looked
            // up on the model type, and each later part is looked up on the type of the property
            // found before it.
            if (name.IndexOf('.') > 0)
            {
                props = name.Split('.');
                name = props[0];
            }

            PropertyInfo prop = GetProp(helper.ViewData.ModelMetadata.ModelType, name);

            // The walk stops as soon as one part isn't found, and the null result then returns
            // null.
            while (props != null && prop != null && ++j < props.Length)
            {
                prop = GetProp(prop.PropertyType, props[j]);
            }
            if (prop == null)
            {
                return null;
            }
            return prop.GetCustomAttributes(true);
        }

        private static PropertyInfo GetProp(Type type, string name)
        {
            PropertyInfo prop = null;
            try { prop = type.GetProperty(name); }
            catch { }

            // If the type has no such property, the lookup tries the first generic argument
            // instead, so on List<Customer> a name is looked up on Customer. Exceptions from
            // either lookup are swallowed and give null.
            if (prop == null)
            {
                try
                {
                    Type[] generics = type.GetGenericArguments();
                    if (generics != null && generics.Length > 0)
                    {
                        prop = generics[0].GetProperty(name);
                    }
                }
                catch { }
            }

            return prop;
        }

        internal static string GetFullName(this HtmlHelper helper, string name)
        {
            return helper.ViewContext.ViewData.TemplateInfo.GetFullHtmlFieldName(name);
        }

        /// <summary>
        /// The lookup uses only T and val. Enum.IsDefined accepts only exact, case-sensitive member
        /// names, and it throws if T isn't an enum type.
        /// </summary>
        public static bool TryParse<T>(this Enum anEnum, string val, out T result)
        {
            result = default(T);
            if (Enum.IsDefined(typeof(T), val))
            {
                TypeConverter tc = TypeDescriptor.GetConverter(typeof(T));
                result = (T)tc.ConvertFromString(val);
                return true;
            }
            else
            {
                return false;
            }
        }

        internal static IDictionary<string, object> AnonymousObjectToAttributes(this HtmlHelper helper, object anonymousObj)
        {
            // The framework method turns underscores in property names into hyphens, so data_role
            // becomes data-role.
            return HtmlHelper.AnonymousObjectToHtmlAttributes(anonymousObj);
        }
    }
}
