using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Data.SqlClient;

namespace Infragistics.Web.Mvc.Mobile 
{
	/// <summary>
	/// Represents internal encapsulated list view model
	/// </summary>
	internal class InternalListViewModel : ListViewModel
	{
		/// <summary>
		/// Converts IQueryable instance into list of object arrays
		/// </summary>
		/// <param name="queryable"></param>
		/// <returns></returns>
		internal override List<object[]> ToArrays( IQueryable queryable )
		{
			// Each row is an object array of the row's public property values, in the order
			// reflection returns them; an empty query yields an empty list.
			List<object[]> list = new List<object[]>();
			Type t = null;
			
			foreach( Object o in queryable )
			{
				if( t == null )
				{
					t = o.GetType();	
				}
				PropertyInfo[] props = t.GetProperties();
				object[] arr = new object[ props.Length ];
				int i = 0;
				foreach( PropertyInfo pi in props )
				{
					arr[i++] = pi.GetValue( o, null );
				}
				list.Add( arr );
			}
			
			return list;
		}
		
	}
}
