using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Data;
using Infragistics.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile
{
    /// <summary>
    /// Contains utilities methods to convert a queryable or datatable to JSON
    /// </summary>
    public class DataUtils
    {

        /// <summary>
        /// Convert a queryable to a list of objects used for when you want to send the rows as arrays for better performance.
        /// </summary>
        /// <param name="queryable">IQueryable object to convert</param>
        /// <returns>List of objects created from the property values</returns>
        public static List<object[]> QueryableToArrays(IQueryable queryable)
        {     
            // Each row holds the public property values of one element, in the order GetProperties
            // returns them for the first element's runtime type; an empty queryable gives an empty
            // list.
            List<object[]> results = new List<object[]>();
            Type t = null;

            PropertyInfo[] props;
            
              foreach (var v in queryable) {
                    if (t == null)
                    {
                        // The type is taken once from the first element, so every later element
                        // must be of that same type or GetValue throws.
                        t = v.GetType();
                    }
                    // Properties are fetched again for every row although the type is fixed after
                    // the first one; the column order stays the same.
                    props = t.GetProperties();

                    object[] row = new object[props.Length];
                    int i = 0;

                    foreach (var p in props)
                    {

                        row[i++] = p.GetValue(v, null);

                    }
                    results.Add(row);
              }
              return results;
        }
        /// <summary>
        /// Gets data per page from the provided queryable using given Index and PageSize
        /// </summary>
        /// <param name="queryable">IQueryable object</param>
        /// <param name="pageIndex">index of the target page</param>
        /// <param name="pageSize">size of the page</param>
        public static IQueryable GetDataPerPage(IQueryable queryable, int pageIndex, int pageSize)
        {
            if (queryable == null)
            {
                return null;
            }
            // Page indexes start at zero: index 2 with size 10 skips 20 rows and takes rows 21 to
            // 30. A large index times size can overflow int.
            return queryable.Skip(pageIndex * pageSize)
                            .Take(pageSize);
        }
        /// <summary>
        /// Gets clrtype for the provided column key using queryable and returns null if not fouund
        /// </summary>
        /// <param name="queryable">IQueryable object from which the column types are derived</param>
        /// <param name="columnKey">Key for the column</param>
        /// <returns>Returns the CLR type for the given column key, returns null if not found</returns>
        public static Type GetColumnType(IQueryable queryable, string columnKey)
        {
            // Null is returned, not thrown, for a null queryable or an empty key, so callers must
            // check the result.
            if (queryable == null || string.IsNullOrEmpty(columnKey))
            {
                return null;
            }   
            PropertyInfo[] properties = queryable.ElementType.GetProperties();
            // The match is exact and case-sensitive; SingleOrDefault throws if more than one
            // property has the name, which can happen when a derived type hides a base property.
            var matchingProp = properties.Where(props => props.Name == columnKey).SingleOrDefault();

            if (matchingProp == null) {
                return null;
            }

            return matchingProp.PropertyType;
        }

        /// <summary>
        /// Takes a DataTable and sends back JSON Result which is an Array of Arrays
        /// </summary>
        /// <param name="dt">DataTable instance</param>
        /// <returns>Returns a new LargeJsonResult containing all the rows in a given DataTable</returns>
        public static LargeJsonResult DataTableToJSON(DataTable dt)
        {
            LargeJsonResult jsonResult = new LargeJsonResult();
            List<object[]> rows = new List<object[]>();
                        
            // GET must be allowed explicitly, since LargeJsonResult refuses GET requests under
            // DenyGet.
            jsonResult.JsonRequestBehavior = System.Web.Mvc.JsonRequestBehavior.AllowGet;
            foreach (DataRow row in dt.Rows)
            {
                // ItemArray gives the cell values in column order, so each row becomes a plain
                // array with no column names.
                rows.Add(row.ItemArray);
            }

            jsonResult.Data = rows;
            return jsonResult;
        }
        /// <summary>
        /// Takes a list of arrays and converts them to JSON 
        /// </summary>
        /// <param name="records">List of arrays</param>
        /// <returns>Data set to List of objects which are arrays</returns>
        public static LargeJsonResult ArraysToJSON(List<Object[]> records)
        {
            LargeJsonResult jsonResult = new LargeJsonResult();
            // Only the GET behaviour is set here; the list is passed on as it is, so a null list
            // writes no body.
            jsonResult.JsonRequestBehavior = System.Web.Mvc.JsonRequestBehavior.AllowGet;
            jsonResult.Data = records;
            return jsonResult;
        }
        /// <summary>
        /// Takes a queryable and converts it to JSON
        /// </summary>
        /// <param name="queryable">IQueryable object</param>
        /// <returns>Returns a new LargeJsonResult containing all the rows in a given IQueryable</returns>
        public static LargeJsonResult QueryableToJSON(IQueryable queryable)
        {
            LargeJsonResult jsonResult = new LargeJsonResult();
            List<object> rows = new List<object>();

            // Enumerating here runs the query once and buffers every element before serializing.
            foreach (var row in queryable)
            {
                rows.Add(row);
            }

            jsonResult.JsonRequestBehavior = System.Web.Mvc.JsonRequestBehavior.AllowGet;
            jsonResult.Data = rows;
            return jsonResult;
        }
        /// <summary>
        /// Gets the column type based on the datatable columns
        /// </summary>
        /// <param name="dataType">Type of the property from databinding</param>
        /// <returns>Returns the string version of the column type on client</returns>
        public static string GetColumnType(Type dataType)
        {
            // Maps a CLR type to a client column type name; nullable types map like their value
            // type, so int? gives "number".
            Type propertyType = dataType;

            if (dataType.IsGenericType && dataType.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                // Handles the case when its a nullable type - gets the value type only.
                propertyType = Nullable.GetUnderlyingType(dataType);
            }

            // byte, sbyte and char are not in this list and fall through to "string".
            if (propertyType == typeof(int) || propertyType == typeof(float) || propertyType == typeof(double)
                || propertyType == typeof(short) || propertyType == typeof(long) || propertyType == typeof(decimal)
                || propertyType == typeof(uint) || propertyType == typeof(ushort) || propertyType == typeof(ulong))
            {
                return "number";
            }
            else if (propertyType == typeof(DateTime))
            {
                return "date";
            }
            else if (propertyType == typeof(bool))
            {
                return "bool";
            }
            else
            {
                // Every type not matched above, including complex objects, is reported as "string"
                // here, unlike GetBindingType.
                return "string";
            }
        }
        /// <summary>
        /// Gets the type of the property that we're binding to for client-side json transmission.
        /// </summary>
        /// <param name="dataType">Type of the property bound</param>
        /// <returns>The string version of the type of the property</returns>
        public static string GetBindingType(Type dataType)
        {
            // Same mapping as GetColumnType, except that only string itself gives "string" and
            // every other unmatched type gives "object".
            Type propertyType = dataType;

            if (dataType.IsGenericType && dataType.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                // Handles the case when its a nullable type - gets the value type only.
                propertyType = Nullable.GetUnderlyingType(dataType);
            }

            if (propertyType == typeof(int) || propertyType == typeof(float) || propertyType == typeof(double)
                || propertyType == typeof(short) || propertyType == typeof(long) || propertyType == typeof(decimal)
                || propertyType == typeof(uint) || propertyType == typeof(ushort) || propertyType == typeof(ulong))
            {
                return "number";
            }
            else if (propertyType == typeof(DateTime))
            {
                return "date";
            }
            else if (propertyType == typeof(bool))
            {
                return "bool";
            }
            else if (propertyType == typeof(string))
            {
                return "string";
            }
            else
            {
                return "object";
            }
        }

    }
}
