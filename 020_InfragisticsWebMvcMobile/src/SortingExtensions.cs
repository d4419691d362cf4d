/*
 * Parses sort requests from a query string into SortExpression entries and applies them to a
 * non-generic IQueryable by building OrderBy and ThenBy calls through expression trees and
 * reflection. BuildExpressions fills the list, optionally checking it against grid columns.
 * OrderBy then applies the entries in list order, with the first entry as the primary sort.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Linq.Expressions;
using System.Reflection;
using System.Collections.Specialized;


namespace Infragistics.Web.Mvc
{
    public static class SortingExtensions
    {
        static public void BuildExpressions(this List<SortExpression> expressions, NameValueCollection queryString, string sortKey)
        {
            SortExpression exp;
            
            foreach (string key in queryString.Keys)
            {
                if (!string.IsNullOrEmpty(key) && key.StartsWith(sortKey) && key.IndexOf("(") > -1)
                {
                    exp = new SortExpression();

                    // Everything from the first "(" onward, with all parentheses removed, becomes
                    // the key. With sortKey "sort", the entry "sort(Name)=asc" gives Key "Name"
                    // and Ascending. Any value that does not start with "asc" in any letter case,
                    // such as "desc" or "x", gives Descending.
                    exp.Key = key.Substring(key.IndexOf("(")).Replace("(","").Replace(")","");
                    exp.Logic = "AND";
                    exp.Mode = queryString[key].ToLower().StartsWith("asc") ? SortMode.Ascending : SortMode.Descending;

                    expressions.Add(exp);
                }
            }            
        }

        /// <summary>
        /// The grid's form: as above, and every key must name one of the grid's data columns (the
        /// part before a dot for a nested member), or the request ends with an exception, as an
        /// unknown filter key does.
        /// </summary>
        static public void BuildExpressions(this List<SortExpression> expressions, NameValueCollection queryString, string sortKey, List<GridColumn> columns)
        {
            // Only entries appended by this call are checked, starting from the old count. Entries
            // added before a thrown exception stay in the list.
            int first = expressions.Count;
            BuildExpressions(expressions, queryString, sortKey);
            for (int i = first; i < expressions.Count; i++)
            {
                string key = expressions[i].Key.Split('.')[0];
                if (!columns.Any(c => c.Key == key))
                {
                    throw new Exception(SR.GetString("Grid_NoColumnNamed") + " " + expressions[i].Key);
                }
            }
        }

        static public IQueryable OrderBy(this IQueryable q, List<SortExpression> expressions) 
        {
            string ascending = "OrderBy";
            string descending = "OrderByDescending";

            foreach (SortExpression exp in expressions)
            {
                // For example, [Name ascending, Age descending] yields OrderBy(Name) followed by
                // ThenByDescending(Age). An empty list returns q unchanged.
                q = ApplyOrder(q, exp.Key, exp.Mode == SortMode.Ascending ?  ascending : descending);

                ascending = "ThenBy";
                descending = "ThenByDescending";
            }

            return q;
        }

        static public IQueryable ApplyOrder(IQueryable source, string property, string methodName)
        {
            string[] props = property.Split('.');
            Type type = source.ElementType;
            var arg = Expression.Parameter(type, "x");

            Expression expr = arg;
            // Each dotted part is looked up with Type.GetProperty, a case-sensitive
            // public-property match, on the type reached so far, so "Address.City" reads
            // x.Address.City. An unknown name gives null, and Expression.Property then throws.
            foreach (string prop in props)
            {
                // use reflection (not ComponentModel) to mirror LINQ
                PropertyInfo pi = type.GetProperty(prop);
                expr = Expression.Property(expr, pi);
                type = pi.PropertyType;
            }
            Type delegateType = typeof(Func<,>).MakeGenericType(source.ElementType, type);
            LambdaExpression lambda = Expression.Lambda(delegateType, expr, arg);

            // The filter keeps only the overload that takes a source and a key selector and drops
            // the one with an extra IComparer parameter, so Single finds exactly one match.
            object result = typeof(System.Linq.Queryable).GetMethods().Single(method => method.Name == methodName
                    && method.IsGenericMethodDefinition
                    && method.GetGenericArguments().Length == 2
                    && method.GetParameters().Length == 2)
                    .MakeGenericMethod(source.ElementType, type)
                    .Invoke(null, new object[] { source, lambda });

            return (IQueryable)result;
        }
    }
}
