/*
 * Adds Skip, Take and Count for a non-generic IQueryable, whose element type is known only at run
 * time. Each method builds a call to the matching generic Queryable method, closed over
 * q.ElementType, and hands it to q's own provider. Skip and Take return new deferred queries,
 * while Count runs the query at once.
 */
using System;
using System.Linq;
using System.Web;
using System.Linq.Expressions;


namespace Infragistics.Web.Mvc.Mobile
{
    public static class PagingExtensions
    {
        static public IQueryable Skip(this IQueryable q, int count)
        {
            IQueryProvider provider = q.Provider;
            Type[] types = new Type[] { q.ElementType };
            return provider.CreateQuery(
                Expression.Call(
                    typeof(Queryable), "Skip", types,
                    q.Expression, Expression.Constant(count)));
        }

        static public IQueryable Take(this IQueryable q, int count)
        {
            IQueryProvider provider = q.Provider;
            Type[] types = new Type[] { q.ElementType };
            return provider.CreateQuery(
                Expression.Call(
                    typeof(Queryable), "Take", types,
                    q.Expression, Expression.Constant(count)));
        }
        static public int Count(this IQueryable q) 
        {
            IQueryProvider provider = q.Provider;
            Type[] types = new Type[] { q.ElementType };
            // Execute returns the count as an object, which is unboxed to int here.
            return (int)provider.Execute(
                Expression.Call(
                    typeof(Queryable), "Count", types,
                    q.Expression));
        }
    }
}
