using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System;
using System.Web.Mvc;
using Newtonsoft.Json;


namespace Infragistics.Web.Mvc
{
	/// <summary>
	/// Utility class to handle common scenarios when extracting data from queryables.
	/// </summary>
	public class DataUtils
	{
		/// <summary>
		/// Extracts an array of object arrays from an IQueryable based on reflection to extract the property values.
		/// </summary>
		/// <param name="queryable"></param>
		/// <returns></returns>
		public static List<object[]> QueryableToArrays(IQueryable queryable)
		{
			// Each item becomes an array of its property values, in the order GetProperties
			// returns them for the first item's type. An empty queryable gives an empty list.
			List<object[]> ret = new List<object[]>();

			Type entityType = null;
			foreach (object dataItem in queryable)
			{
				// The type comes from the first item only. Later items must be that type or a
				// subtype, and a null first item throws.
				if (entityType == null)
				{
					entityType = dataItem.GetType();
				}

				PropertyInfo[] properties = entityType.GetProperties();
				object[] itemArray = new object[properties.Length];
				int j = 0;
				foreach (PropertyInfo props in properties)
				{
					itemArray[j++] = props.GetValue(dataItem, null);
				}
				ret.Add(itemArray);
			}
			
			return ret;
		}

		/// <summary>
		/// This method extracts paged objects for a given queryable and page index and page size.
		/// </summary>
		/// <param name="queryable">Queryable on which to apply pagination.</param>
		/// <param name="pageIndex">Index of the requested page data.</param>
		/// <param name="pageSize">Size of the requested page.</param>
		/// <returns>The extracted data</returns>
		public static IQueryable GetDataPerPage(IQueryable queryable, int pageIndex, int pageSize)
		{
			// A null queryable gives null, not an empty result.
			if (queryable == null) return null;

			// pageIndex is zero-based: pageIndex 2 with pageSize 10 skips 20 items and takes items
			// 20 to 29. The product is plain int arithmetic, so a very large index wraps negative.
			return queryable.Skip(pageIndex * pageSize).Take(pageSize);
		}

		/// <summary>
		/// This method extracts the type of a column given the queryable and the bound data key.
		/// 
		/// </summary>
		/// <param name="queryable">Queryable containing the source data.</param>
		/// <param name="columnKey">the column binding key</param>
		/// <returns>the type of the column if present otherwise null.</returns>
		public static Type GetColumnType(IQueryable queryable, string columnKey)
		{
			if (queryable == null || String.IsNullOrEmpty(columnKey))
			{
				return null;
			}

			// Names match case-sensitively, so "name" does not find Name. ElementType is used, so
			// an empty queryable still resolves. SingleOrDefault throws if two properties share
			// the name.
			PropertyInfo colPropInfo = queryable.ElementType.GetProperties().Where(props => props.Name == columnKey).SingleOrDefault();
			if (colPropInfo == null)
			{
				return null;
			}

			return colPropInfo.PropertyType;
		}

		/// <summary>
		/// Utility method to convert instance of DataTable to an LargeJsonResult instance. Used by MVC controller actions.
		/// </summary>
		/// <param name="dt"></param>
		/// <returns></returns>
		public static LargeJsonResult DataTableToJSON(DataTable dt)
		{
			// instance of LargeJsonResult.
			LargeJsonResult jsonResult = new LargeJsonResult();

			// create list of object[]
			List<Object[]> records = new List<Object[]>();

			// Allow GET as we are going to be handling GET calls.
			jsonResult.JsonRequestBehavior = System.Web.Mvc.JsonRequestBehavior.AllowGet;

			// set the output.
			foreach (DataRow dr in dt.Rows)
			{
				// ItemArray gives the values in column order, so each record lines up with
				// dt.Columns.
				records.Add(dr.ItemArray);
			}
			jsonResult.Data = records;

			return jsonResult;
		}

		/// <summary>
		/// Utility method to convert an IEnumerable instance to an LargeJsonResult instance. Used by MVC controller actions.
		/// </summary>
		/// <param name="records"></param>
		/// <returns></returns>
		public static LargeJsonResult ArraysToJSON(List<Object[]> records)
		{
			LargeJsonResult jsonResult = new LargeJsonResult();
			// Without AllowGet, ExecuteResult throws on GET requests.
			jsonResult.JsonRequestBehavior = System.Web.Mvc.JsonRequestBehavior.AllowGet;
			jsonResult.Data = records;

			return jsonResult;
		}

		/// <summary>
		/// Utility method to convert an IQueryable instance to an LargeJsonResult instance. Used by MVC controller actions.
		/// </summary>
		/// <param name="queryable"></param>
		/// <returns></returns>
		public static LargeJsonResult QueryableToJSON(IQueryable queryable)
		{
			List<object> ret = new List<object>();
			// Enumerating here runs the query now, not when the result is written. Items are
			// serialized whole, as objects with named fields rather than arrays.
			foreach (Object obj in queryable)
			{
				ret.Add(obj);
			}

			LargeJsonResult jsonResult = new LargeJsonResult();
			jsonResult.JsonRequestBehavior = System.Web.Mvc.JsonRequestBehavior.AllowGet;
			jsonResult.Data = ret;

			return jsonResult;
		}

		/// <summary>
		/// Determine column type, default is 'string'.
		/// </summary>
		/// <param name="dataType">The type of the column.</param>
		/// <returns></returns>
		public static string GetColumnType(Type dataType)
		{
			Type cleanType = dataType;
			// A nullable type counts as its underlying type, e.g. int? gives "number". A null
			// dataType throws here.
			if (dataType.IsGenericType && dataType.GetGenericTypeDefinition() == typeof(Nullable<>))
				cleanType = Nullable.GetUnderlyingType(dataType);

			// simplify types (only NA number, bool, and date is true) - otherwise just string)
			if (cleanType == typeof(int) ||
				cleanType == typeof(float) ||
				cleanType == typeof(double) ||
				cleanType == typeof(short) ||
				cleanType == typeof(long) ||
				cleanType == typeof(decimal) ||
				cleanType == typeof(uint) ||
				cleanType == typeof(ushort) ||
				cleanType == typeof(ulong))
			{
				return "number";
			}
			if (cleanType == typeof(DateTime))
			{
				return "date";
			}

			if (cleanType == typeof(bool))
				return "bool";

			// Types not listed above, such as byte, sbyte, char, DateTimeOffset and Guid, fall
			// through to "string".
			return "string";
		}

		/// <summary>
		/// Returns the binding type for a source object property value, based on the Type of the source property value.
		/// </summary>
		/// <param name="dataType">CLR Type of the source object property value. Typically obtained via reflection.</param>
		/// <returns>String representation of the DataSource binding type.</returns>
		public static string GetBindingType(Type dataType)
		{
			// Same mapping as GetColumnType(Type) except the fallback: only string gives "string",
			// and everything else, e.g. Guid or DateTimeOffset, gives "object".
			Type cleanType = dataType;
			if (dataType.IsGenericType && dataType.GetGenericTypeDefinition() == typeof(Nullable<>))
				cleanType = Nullable.GetUnderlyingType(dataType);

			// simplify types (only NA number, bool, and date is true) - otherwise just string)
			if (cleanType == typeof(int) ||
				cleanType == typeof(float) ||
				cleanType == typeof(double) ||
				cleanType == typeof(short) ||
				cleanType == typeof(long) ||
				cleanType == typeof(decimal) ||
				cleanType == typeof(uint) ||
				cleanType == typeof(ushort) ||
				cleanType == typeof(ulong))
			{
				return "number";
			}
			if (cleanType == typeof(DateTime))
			{
				return "date";
			}

			if (cleanType == typeof(bool))
				return "bool";

			if (cleanType == typeof(string))
				return "string";

			return "object";
		}
  }
}
