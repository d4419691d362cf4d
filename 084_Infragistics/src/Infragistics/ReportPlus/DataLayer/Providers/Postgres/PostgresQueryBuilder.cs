/*
 * Builds PostgreSQL SELECT text for the base SQL builder. Identifiers are double-quoted with
 * embedded quotes doubled, and boolean columns are cast to INTEGER. Date grouping uses date_trunc,
 * date_part and interval arithmetic, with fiscal-year shifts. Collation and ORDER BY aliases are
 * reported as unsupported and NULLS FIRST as supported, so the base builder can adapt what it
 * writes.
 */
using Infragistics.ReportPlus.DashboardModel;
using Infragistics.ReportPlus.DataLayer.Engine;
using Infragistics.ReportPlus.DataLayer.Engine.Util;
using System.Collections.Generic;

namespace Infragistics.ReportPlus.DataLayer.Providers.Postgres
{
	public class PostgresQueryBuilder : SqlBaseQueryBuilder
	{
		public PostgresQueryBuilder(string tableName, List<Field> filtersList, IDataLayerContext dataLayerContext, IDataLayerRequestContext requestContext) : this(tableName, filtersList, dataLayerContext, requestContext, null, null)
		{
		}

		public PostgresQueryBuilder(string tableName, List<Field> filtersList, IDataLayerContext dataLayerContext, IDataLayerRequestContext requestContext, SummarizationSpec summarization, DatasetMetadata metadata) : base(tableName, filtersList, dataLayerContext, requestContext, summarization, metadata)
		{
			// Both flags are base-class settings fixed at construction, so every query this
			// instance builds uses them.
			useAnsiSqlLimit = true;
			shouldAppendSubquery = true;
		}

		protected override string GetSafeIdentifier(string fieldName)
		{
			string sqlIdentifier = "\"" + (fieldName == null ? null : fieldName.Replace("\"", "\"\"")) + "\"";

			string fieldDataType = this.GetDatabaseDataType(fieldName);
			
			// A boolean column named flag is written as "flag"::INTEGER, which PostgreSQL turns
			// into 0 or 1.
			if (fieldDataType != null && fieldDataType == EngineConstants.BooleanDataTypeField)
			{
				sqlIdentifier += "::INTEGER";
			}

			return sqlIdentifier;
		}

		protected override bool SupportsCollate()
		{
			return false;
		}

		protected override bool SupportsOrderByAlias()
		{
			return false;
		}

		protected override bool SupportsNullsFirst()
		{
			return true;
		}

		protected override string BuildDateAggregationExpression(string columnIdentifier, int fiscalYearStartMonth, DashboardDateAggregationType aggregationType, bool localTimeZone, DashboardDataType dashboardDataType)
		{
			string fiscalSuffix = "";
			// A valid fiscal start month shifts the column before truncation and shifts it back
			// afterwards. For Year with start month 4, months is 9: 2023-05-10 plus 9 months is
			// 2024-02-10, truncated to 2024-01-01, and minus 9 months it gives the fiscal year
			// start 2023-04-01.
			if (FilterUtility.IsValidFiscalYearStartMonth(fiscalYearStartMonth))
			{
				switch (aggregationType)
				{
					case DashboardDateAggregationType.Year:
						{
							int months = 13 - fiscalYearStartMonth;
							string interval = " interval '" + (months == 1 ? "1 month'" : months + " months'");
							columnIdentifier += " + " + interval;
							fiscalSuffix = " - " + interval;
						}
						break;
					// Half years and quarters shift the other way, by start month minus 1. With
					// start month 4, 2023-05-10 minus 3 months is 2023-02-10, its quarter starts
					// 2023-01-01, and plus 3 months that gives 2023-04-01.
					case DashboardDateAggregationType.HalfYear:
					case DashboardDateAggregationType.Quarter:
						{
							int months = fiscalYearStartMonth - 1;
							string interval = "interval '" + (months == 1 ? "1 month'" : months + " months'");
							columnIdentifier += " - " + interval;
							fiscalSuffix = " + " + interval;
						}
						break;
				}
			}

			switch (aggregationType)
			{
				case DashboardDateAggregationType.Year:
					return "cast(date_trunc('year', " + columnIdentifier + ") as date)" + fiscalSuffix;
				case DashboardDateAggregationType.HalfYear:
					// The month offset is trunc((month - 1) / 6) * 6; for August, (8 - 1) / 6
					// truncates to 1, and adding 6 months to the year start gives July 1.
					return "cast(date_trunc('year', " + columnIdentifier + ") + cast((trunc((date_part('month', " + columnIdentifier + ") - 1) / 6) * 6) || ' month' as interval) as date)" + fiscalSuffix;
				case DashboardDateAggregationType.Quarter:
					return "cast(date_trunc('year', " + columnIdentifier + ") + cast((trunc((date_part('month', " + columnIdentifier + ") - 1) / 3) * 3) || ' month' as interval) as date)" + fiscalSuffix;
				case DashboardDateAggregationType.Month:
					return "cast(date_trunc('month', " + columnIdentifier + ") as date)";
				case DashboardDateAggregationType.Day:
					if (dashboardDataType == DashboardDataType.Date)
					{
						return columnIdentifier;
					}
					else
					{
						return "cast(date_trunc('day', " + columnIdentifier + ") as date)";
					}
				case DashboardDateAggregationType.Hour:
					if (dashboardDataType == DashboardDataType.Time)
					{
						// A time value has no date part, so it is added to a fixed date to form a
						// timestamp that date_trunc can cut, and the result carries that date.
						return "date_trunc('hour', (date '2000-01-01')+" + columnIdentifier + ")";
					}
					else
					{
						return "date_trunc('hour', " + columnIdentifier + ")";
					}
				case DashboardDateAggregationType.Minute:
					if (dashboardDataType == DashboardDataType.Time)
					{
						return "date_trunc('minute', (date '2000-01-01')+" + columnIdentifier + ")";
					}
					else
					{
						return "date_trunc('minute', " + columnIdentifier + ")";
					}
			}

			// no date aggregation needed
			return columnIdentifier;
		}

		/// <summary>
		/// PostgreSQL's STDDEV computes the sample standard deviation; every other aggregation type
		/// uses the base mapping.
		/// </summary>
		protected override string GetSqlAggregationFunction(DashboardAggregationType aggregationType)
		{
			if (aggregationType == DashboardAggregationType.SampleStandardDeviation)
				return "STDDEV";

			return base.GetSqlAggregationFunction(aggregationType);
		}
	}
}
