/*
 * Specializes the shared SQL query builder for BigQuery. Table names are quoted with backticks
 * unless they are already an expression, and field names go through the same sanitizer that
 * BigQueryDatasetQueryVisitor uses, so identifiers match across both. Date grouping is written
 * with TIME_TRUNC or DATETIME_TRUNC, and paging is added as LIMIT/OFFSET. The base class builds
 * the query and calls these overrides where the dialect differs.
 */
namespace Infragistics.ReportPlus.DataLayer.Providers.BigQuery
{
    using Infragistics.ReportPlus.DashboardModel;
    using Infragistics.ReportPlus.DataLayer.Engine;
    using System.Collections.Generic;
    using System;

    internal class BigQueryBuilder : SqlBaseQueryBuilder
    {
        public BigQueryBuilder(String tableName, List<Field> filtersList, IDataLayerContext dataLayerContext, IDataLayerRequestContext requestContext)
            : this (tableName, filtersList, dataLayerContext, requestContext, null, null)
        {
        }

        public BigQueryBuilder(String tableName, List<Field> filtersList, IDataLayerContext dataLayerContext, IDataLayerRequestContext requestContext, SummarizationSpec summarization, DatasetMetadata metadata)
            : base(SafeTableName(tableName), filtersList, dataLayerContext, requestContext, summarization, metadata)
        {
            // Makes the base builder use ANSI-style LIMIT clauses instead of a vendor-specific row
            // limit.
            useAnsiSqlLimit = true;
        }

        /// <summary>
        /// Wraps a plain name in backticks so dotted project.dataset.table paths and reserved words
        /// are read as one identifier. For example, my-proj.sales.orders becomes
        /// `my-proj.sales.orders`.
        /// </summary>
        private static String SafeTableName(String tableName)
        {
            // An ML.PREDICT call or a parenthesised subquery is already a table expression, and
            // backticks would turn it into a bogus identifier.
            if (tableName.StartsWith("ML.PREDICT("))
            {
                return tableName;
            }

            if (tableName.StartsWith("("))
            {
                return tableName;
            }

            return "`" + tableName + "`";
        }

        protected override string GetSafeIdentifier(String fieldName)
        {
            return BigQueryUtils.SanitisedField(fieldName);
        }

        protected override bool SupportsCollate()
        {
            return false;
        }

        /// <summary>
        /// TIME columns are truncated directly. Other date values are first SAFE_CAST to DATETIME,
        /// which yields NULL instead of a query error when a value cannot be converted, and are
        /// then truncated to the unit from DateTimeTruncParam.
        /// </summary>
        protected override string BuildDateAggregationExpression(string columnIdentifier, int fiscalYearStartMonth, DashboardDateAggregationType aggregationType, bool localTimeZone, DashboardDataType dashboardDataType)
        {
            if (dashboardDataType == DashboardDataType.Time)
            {
                return "TIME_TRUNC(" + columnIdentifier + ", " + DateTimeTruncParam(aggregationType) + ")";
            }

            return "DATETIME_TRUNC(SAFE_CAST(" + columnIdentifier + " AS DATETIME), " + DateTimeTruncParam(aggregationType) + ")";
        }

        /// <summary>
        /// Any aggregation type not listed falls back to MICROSECOND, which keeps the value at its
        /// full stored precision.
        /// </summary>
        private static string DateTimeTruncParam(DashboardDateAggregationType aggregationType)
        {
            switch (aggregationType)
            {
                case DashboardDateAggregationType.year: return "YEAR";
                case DashboardDateAggregationType.quarter: return "QUARTER";
                case DashboardDateAggregationType.month: return "MONTH";
                case DashboardDateAggregationType.day: return "DAY";
                case DashboardDateAggregationType.hour: return "HOUR";
                case DashboardDateAggregationType.minute: return "MINUTE";
                default: return "MICROSECOND";
            }
        }

        protected override string GetSqlAggregationFunction(DashboardAggregationType aggregationType)
        {
            // BigQuery spells sample standard deviation STDDEV, so only this case departs from the
            // base mapping.
            if (aggregationType == DashboardAggregationType.Stdev)
            {
                return "STDDEV";
            }

            return base.GetSqlAggregationFunction(aggregationType);
        }

        protected override string SerializeTimeValue(DateTime value)
        {
            // Builds a TIME literal to whole seconds. For example, 14:05:09.750 becomes TIME
            // '14:05:09' and the fraction is dropped.
            return "TIME '" + NativeDateUtility.GetStringForDate(value, "HH:mm:ss", true) + "'";
        }
        public override bool SupportsPaging()
        {
            return true;
        }

        /// <summary>
        /// Appends the page window after the base query. For example, pageSize 50 and pageOffset
        /// 100 add " LIMIT 50 OFFSET 100", which returns rows 101 to 150.
        /// </summary>
        public override string GetPagedQuery(int pageSize, int pageOffset)
        {
            String subQuery = base.GetPagedQuery(pageSize, pageOffset);

            subQuery = subQuery + " LIMIT " + pageSize + " OFFSET " + pageOffset;

            return subQuery;
        }
    }
}
