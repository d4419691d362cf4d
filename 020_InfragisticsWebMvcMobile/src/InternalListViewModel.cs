/*
 * Flattens each item of an untyped query result into an object array holding its public property
 * values. The property order comes from reflection over the first item's runtime type, which is
 * captured once and reused for every later row.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web.Mvc;
using System.Web;
using System.Reflection;
using System.Linq;

namespace Infragistics.Web.Mvc.Mobile
{
  internal class InternalListViewModel : ListViewModel
  {
    internal override List<object[]> ToArrays(IQueryable queryable)
    {
      List<object[]> result = new List<object[]>();

      System.Type t = null;

      foreach (object item in queryable)
      {
        if (t == null)
        {
          t = item.GetType();
        }

        PropertyInfo[] infos = t.GetProperties();
        object[] row = new object[infos.Length];

        int i = 0;
        foreach (PropertyInfo info in infos)
        {
          row[i++] = info.GetValue(item, null);
        }

        result.Add(row);
      }

      return result;
    }
  }
}
