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
	internal static class HelperExtensions
	{
		internal static void GetNameValueFromExpression<TModel, TValue>(
							this HtmlHelper<TModel> helper, Expression<Func<TModel, TValue>> expression,
							out string name, out object value)
		{
			// Get the full name from the expression - typically that is the model property name.
			string shortName = ExpressionHelper.GetExpressionText(expression);
			// The name gets the current template's field prefix, e.g. "City" inside a template for
			// Address becomes "Address.City".
			name = GetFullName(helper, shortName);

			// Get the value of the expression.
			ModelMetadata metadata = ModelMetadata.FromLambdaExpression(expression, helper.ViewData);
			if (metadata.Model != null)
			{
				value = metadata.Model;
			}
			else
			{
				// A null model value gives default(TValue), so value types come back as 0 or false
				// rather than null.
				value = default(TValue);
			}
		}

		// This is attempt to generate a sequential id independent of the static counter on the Page object.
		// It's here for better DOM interaction now when there's no 'ListView' wrapper which is incidentally
		// what is referred to as a 'Naming Container' so it makes it easy to walk the DOM hierarchy.
		internal static string GenerateSequentialID(this HtmlHelper helper, string prefix)
		{
			if (String.IsNullOrEmpty(prefix))
			{
				throw new ArgumentException("Prefix should not be null or empty.");
			}

			// Items lives for one request, so the counters restart on every request and are kept
			// per prefix. The first two Upload ids are Upload1 and Upload2. HttpContext.Current
			// must be set. Prefix "a1" with count 1 and prefix "a" with count 11 both give "a11".
			string key = "__ig__" + prefix + "_helper_counter";
			int count;
			if (HttpContext.Current.Items.Contains(key))
			{
				count = (int)HttpContext.Current.Items[key] + 1;
			}
			else
			{
				count = 1;
			}
			// replace the old value.
			HttpContext.Current.Items[key] = count;

			// assumes prefix does not contain numbers at the end e.g. test1, test23
			return prefix + count;
		}

		internal static object[] GetDataAnnotationAttributes(this HtmlHelper helper, string name)
		{
			if (String.IsNullOrEmpty(name))
			{
				return null;
			}
			String[] properties = null;
			int index = 0;
			// The test is > 0, so a leading dot does not start a split. For "Name.First", Name is
			// looked up on the model type, then First on Name's type.
			if (name.IndexOf('.') > 0)
			{
				properties = name.Split('.');
				name = properties[0];
			}

			PropertyInfo propInfo = GetProp(helper.ViewData.ModelMetadata.ModelType, name);
			//Check sub-properties like  Name.First, but not Birthdate.placeholder due to HTML5 prop
			while (properties != null && propInfo != null && ++index < properties.Length)
			{
				propInfo = GetProp(propInfo.PropertyType, properties[index]);
			}

			// Any segment that is not found gives null, never the attributes of a partial match.
			if (propInfo == null)
			{
				return null;
			}
			else
			{
				return propInfo.GetCustomAttributes(true);
			}
		}

		/// <summary>
		/// Lookup exceptions, such as AmbiguousMatchException when names clash, are swallowed and
		/// treated as not found. If the type has no such property, its first generic argument is
		/// tried, e.g. Name on List&lt;Person&gt; resolves on Person.
		/// </summary>
		private static PropertyInfo GetProp(Type type, string name)
		{
			PropertyInfo propInfo = null;
			try
			{
				propInfo = type.GetProperty(name);
			}
			catch { }

			if (propInfo == null)
			{
				try
				{
					Type[] gp = type.GetGenericArguments();
					if (gp != null && gp.Length != 0)
						propInfo = gp[0].GetProperty(name);
				}
				catch { }
			}
			return propInfo;
		}

		internal static string GetFullName(this HtmlHelper helper, string name)
		{
			return helper.ViewContext.ViewData.TemplateInfo.GetFullHtmlFieldName(name);
		}

		public static bool TryParse<T>(this Enum anEnum, string val, out T result)
		{
			result = default(T);

			// IsDefined with a string matches exact, case-sensitive names only, so "1", or "red"
			// for Red, fails. T must be an enum type or IsDefined throws, and a null val throws as
			// well.
			if (Enum.IsDefined(typeof(T), val))
			{
				TypeConverter t = TypeDescriptor.GetConverter(typeof(T));
				result = (T)t.ConvertFromString(val);
				return true;
			}
			return false;
		}

		internal static IDictionary<string, object> AnonymousObjectToAttributes(this HtmlHelper helper, object anonymousObj)
		{
			return HtmlHelper.AnonymousObjectToHtmlAttributes(anonymousObj);
		}
	}
}
