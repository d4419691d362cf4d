// Stand-in for Microsoft.Deployment.WindowsInstaller.Database (the tables of the installer
// package). The tables are held in a DataSet; ExecuteScalar runs the plain
// "SELECT column FROM table" form and returns the first row's value, or null for no rows.
using System;
using System.Data;
using System.Text.RegularExpressions;

namespace Microsoft.Deployment.WindowsInstaller
{
	public class Database
	{
		public Database()
		{
			this.Tables = new DataSet();
		}

		public DataSet Tables { get; private set; }

		public object ExecuteScalar(string sql)
		{
			Match query = Regex.Match(sql, @"^\s*SELECT\s+`?(\w+)`?\s+FROM\s+`?(\w+)`?\s*$", RegexOptions.IgnoreCase);
			if (!query.Success)
			{
				throw new InvalidOperationException("Query not supported: " + sql);
			}

			DataTable table = this.Tables.Tables[query.Groups[2].Value];
			if (table == null)
			{
				throw new InvalidOperationException("Table not found: " + query.Groups[2].Value);
			}

			return table.Rows.Count == 0 ? null : table.Rows[0][query.Groups[1].Value];
		}
	}
}
