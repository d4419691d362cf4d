 /*
  * Turns dataset expression trees into BigQuery SQL text by overriding the base visitor's
  * per-function hooks. Each hook gets the node, the shared operand stack and an error callback.
  * Most hooks render their arguments through ProcessParameters, then return a BigQuery function
  * call, or null when the arguments cannot be rendered or do not fit. Argument lists are read from
  * their end, so the last list entry becomes the first SQL argument. Field references use the same
  * sanitizer as BigQueryBuilder, so column names agree between the two.
  */
 using Infragistics.ReportPlus.DataLayer.Api.Dataset;
 using Infragistics.ReportPlus.DataLayer.Engine;
 using Infragistics.ReportPlus.DataLayer.Engine.Expressions;
 using Infragistics.ReportPlus.DataLayer.Engine.Expressions.Date;
 using System;
 using System.Collections.Generic;
 using System.Text;
 using static Infragistics.ReportPlus.DataLayer.NativeDataLayerUtility;

 namespace Infragistics.ReportPlus.DataLayer.Providers.BigQuery
{
    internal class BigQueryDatasetQueryVisitor : BaseSqlDatasetQueryVisitor
    {
        public BigQueryDatasetQueryVisitor(IDataLayerContext context) : base(context) {}

        protected override string VisitFunction(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler)
        {
             string nodeReplaceFunctionName = node.FunctionName.ToUpperInvariant();
            // TRUE and FALSE are BigQuery boolean literals, so they are written as bare keywords
            // rather than as function calls.
            if (nodeReplaceFunctionName == "TRUE" || nodeReplaceFunctionName == "FALSE")
            {
                return nodeReplaceFunctionName;
            }

            if (nodeReplaceFunctionName == "FIND")
            {
                var parameters = ProcessParameters(node, stack, errorHandler);
                if (parameters == null) return null;
                // STRPOS returns a 1-based position, or 0 when there is no match. Here the last
                // list entry is the text searched and the one before it is the text sought.
                if (parameters.Count == 2)
                {
                    return "STRPOS(" + parameters[parameters.Count - 2] + ", " + parameters[parameters.Count - 1] + ")";
                }
                else
                {
                   // The three-argument form searches a SUBSTR starting at the given position. The
                   // result is shifted back to a position in the whole string, and 0 stays 0. Fewer
                   // than two parameters would throw here.
                   string position = "STRPOS(SUBSTR(" + parameters[parameters.Count - 2] + ", " + parameters[parameters.Count - 3] + "), " + parameters[parameters.Count - 1] + ")";
                   // Example: with a start of 3 and a match at position 2 of the substring, the
                   // result is 2 + 3 - 1 = 4 in the whole string.
                   return "IF(" + position + " > 0, " + position + " + (" + parameters[parameters.Count - 3] + ") - 1, 0)";
                }

            }
            return base.VisitFunction(node, stack, errorHandler);
        }

        protected override string VisitNow(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler)
        {
            return VisitFunctionWithName(node, stack, "CURRENT_DATETIME", errorHandler);            
        }

        protected override string VisitToday(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler)
        {
            return VisitFunctionWithName(node, stack, "CURRENT_DATE", errorHandler);
        }

        protected override string VisitIf(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler)
        {
            // Uses the base renderer with BigQuery's IF(condition, then, else) spelling.
            return base.VisitFunction(node, stack, "IF(", ", ", ")", errorHandler);
        }

        protected override string VisitFieldReference(DatasetQueryFieldReferenceNode node, Stack<object> stack, DataLayerErrorBlock errorHandler)
        {
            // Sanitizes field names exactly as BigQueryBuilder.GetSafeIdentifier does, so that
            // expressions refer to the column names the builder produces.
            return BigQueryUtils.SanitisedField(node.FieldName);
        }

        /// <summary>
        /// Builds DATETIME(year, month, day, hour, minute, second) and pads any missing trailing
        /// parts. Month and day (slots 1 and 2) default to 1, and the others to 0. For example,
        /// DATE(2020, 5) gives DATETIME(2020, 5, 1, 0, 0, 0).
        /// </summary>
        protected override string VisitDate(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler)
        {
            var parameters = ProcessParameters(node, stack, errorHandler);
            if (parameters == null) return null;
            int numberOfParams = parameters.Count;

            StringBuilder returnValue = new StringBuilder();

               returnValue.Append("DATETIME(");
               for (int paramCount = 0; paramCount < numberOfParams; paramCount++)
               {
                   if (paramCount > 0)
                   {
                       returnValue.Append(", ");
                   }
               
                   // Reverses the list so the arguments come out in the order they were written.
                   returnValue.Append(parameters[numberOfParams - paramCount - 1]);
               }
               
               for (int x = numberOfParams; x < 6; x++)
               {
                   if (x > 0)
                   {
                       returnValue.Append(", ");
                   }
                   if (x > 0 && x < 3)
                   {
                       returnValue.Append("1");
                   }
                   else
                   {
                      returnValue.Append("0");
                   }
               }
               
               returnValue.Append(")");

            return GetStringFromBuilder(returnValue);
        }

        /// <summary>
        /// Builds TIME(hour, minute, second) from at most three arguments and pads missing ones
        /// with 0. A fourth argument is treated as milliseconds. For example, TIME(10, 30, 0, 250)
        /// becomes TIME_ADD(TIME(10, 30, 0), INTERVAL 250 MILLISECOND).
        /// </summary>
        protected override string VisitTime(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler)
        {
            var parameters = ProcessParameters(node, stack, errorHandler);
            if (parameters == null) return null;
            int numberOfParams = parameters.Count;

            StringBuilder returnValue = new StringBuilder();

            returnValue.Append("TIME(");
            for (int paramCount = 0; paramCount < Math.Min(numberOfParams, 3); paramCount++)
            {
                if (paramCount > 0)
                {
                    returnValue.Append(", ");
                }

                returnValue.Append(parameters[numberOfParams - paramCount - 1]);
            }

            for (int x = numberOfParams; x < 3; x++)
            {
                if (x > 0)
                {
                    returnValue.Append(", ");
                }

                returnValue.Append("0");
            }

            returnValue.Append(")");
            String returnValueStr = GetStringFromBuilder(returnValue);

            if (numberOfParams > 3)
            {
                // When there are more than three arguments, entry numberOfParams - 4 is the fourth
                // argument as written.
                returnValueStr = "TIME_ADD(" + returnValueStr + ", INTERVAL " + parameters[numberOfParams - 3 - 1] + " MILLISECOND)";
            }

            return returnValueStr;
        }

        protected override string VisitRand(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler)
        {
            return VisitFunctionWithName(node, stack, "RAND", errorHandler);
        }

        protected override string VisitExp(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler)
        {
            return VisitFunctionWithName(node, stack, "EXP", errorHandler);
        }

        protected override string VisitTrunc(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler)
        {
            return VisitFunctionWithName(node, stack, "TRUNC", errorHandler);
        }

        protected override string VisitMod(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler)
        {
            var parameters = ProcessParameters(node, stack, errorHandler);
            // Returns null without calling errorHandler when ProcessParameters fails or the count
            // is not two.
            if (parameters?.Count != 2) return null;
            // BigQuery's MOD accepts integer and numeric types but not FLOAT64, so both operands
            // are cast to BIGNUMERIC. Entry 1 is the dividend and entry 0 the divisor.
            return "MOD(CAST(" + parameters[1] + " AS bignumeric), CAST(" + parameters[0] + " AS bignumeric))";
        }

        protected override string VisitEndOfMonth(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler)
        {
            var parameters = ProcessParameters(node, stack, errorHandler);
            // A null parameter list also lands here, because null?.Count is not equal to 1.
            if(parameters?.Count != 1)
            {
                errorHandler(new ReportPlusError("Wrong number of parameters for function EndOfMonth"));
                return null;
            }
            // LAST_DAY gives the last date of the month containing the argument.
            return "last_day(" + parameters[0] + ")";
        }

        protected override string VisitDateDiff(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler)
        {
            // The stack top is read before ProcessParameters consumes the arguments. This lets a
            // constant string lapse be taken as its raw value rather than as rendered SQL text,
            // which could carry quotes.
            var peel = stack.Peek();

            var parameters = ProcessParameters(node, stack, errorHandler);
            if (parameters?.Count != 3)
            {
                errorHandler(new ReportPlusError("Wrong number of parameters for function DateDiff"));
                return null;
            }

            string lapse;
            if (peel is DatasetQueryConstantNode && ((DatasetQueryConstantNode)peel).Value is String)
            {
                lapse = ((DatasetQueryConstantNode)peel).Value.ToString();
            } else if (parameters[0] != null && parameters[0].Length > 0)
            {
                lapse = parameters[0];
            } else
            {
                errorHandler(new ReportPlusError("Only constant string values are supported for function DateDiff in lapse parameter"));
                return null;
            }
            
            if (lapse == null)
            {
                errorHandler(new ReportPlusError("Was not possible to obtain appropiate lapse"));
                return null;
            }


            // Upper-cases the lapse, so "d" and "D" match the same case.
            var interval = lapse.ToUpper();

            switch (interval)
            {
                // TIMESTAMP_DIFF subtracts entry 2 from entry 1, counting whole hour or day
                // boundaries after both are cast to TIMESTAMP.
                case "H":
                    return  "TIMESTAMP_DIFF(cast(" + parameters[1] + " AS TIMESTAMP), cast(" + parameters[2] + " AS TIMESTAMP), hour)";
                case "D":
                    return  "TIMESTAMP_DIFF(cast(" + parameters[1] + " AS TIMESTAMP), cast(" + parameters[2] + " AS TIMESTAMP), day)";
                case "DH":
                    // DH gives the hours left after whole days. For example, a 50-hour difference
                    // gives MOD(50, 24) = 2.
                    return "MOD (TIMESTAMP_DIFF(cast(" + parameters[1] + " AS TIMESTAMP), cast(" + parameters[2] + " AS TIMESTAMP), hour),24)";
                default:
                    errorHandler(ExprFunctionNodeDatediff.GetInvalidLapseError(lapse));
                    return null;
            }
            
        }

        protected override string VisitMonth(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler)
        {
            // EXTRACT takes a single operand, so these date-part hooks expect one argument. The
            // "," separator would only appear if there were more.
            return VisitFunction(node, stack, "EXTRACT(MONTH FROM ", ",", ")", errorHandler);
        }

        protected override string VisitYear(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler)
        {
            return VisitFunction(node, stack, "EXTRACT(YEAR FROM ", ",", ")", errorHandler);
        }

        protected override string VisitReplace(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler)
        {
            return VisitFunctionWithName(node, stack, "REPLACE", errorHandler);
        }

        protected override string VisitMinute(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler)
        {
            return VisitFunction(node, stack, "EXTRACT(MINUTE FROM ", ",", ")", errorHandler);
        }

        protected override string VisitSecond(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler)
        {
            return VisitFunction(node, stack, "EXTRACT(SECOND FROM ", ",", ")", errorHandler);
        }

        protected override string VisitDay(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler)
        {
            return VisitFunction(node, stack, "EXTRACT(DAY FROM ", ",", ")", errorHandler);
        }

        protected override string VisitHour(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler)
        {
            return VisitFunction(node, stack, "EXTRACT(HOUR FROM ", ",", ")", errorHandler);
        }

        protected override string VisitWeekDay(DatasetQueryFunctionNode node, Stack<object> stack,DataLayerErrorBlock errorHandler)
        {
            // BigQuery's DAYOFWEEK numbers Sunday as 1 through Saturday as 7.
            return VisitFunction(node, stack, "EXTRACT(DAYOFWEEK FROM ", ",", ")", errorHandler);
        }

        protected override string VisitQuarter(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler)
        {
            return VisitFunction(node, stack, "EXTRACT(QUARTER FROM ", ",", ")", errorHandler);
        }

        protected override string VisitMonthName(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler)
        {
            return VisitMonthName(false, node, stack, errorHandler);
        }

        protected override string VisitMonthShortName(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler)
        {
            return VisitMonthName(true, node, stack, errorHandler);
        }

        /// <summary>
        /// FORMAT_TIMESTAMP with %b gives the abbreviated month name and %B the full name. A
        /// second, locale argument is reported as unsupported.
        /// </summary>
        private string VisitMonthName(bool isShort, DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler)
        {
            var parameters = ProcessParameters(node, stack, errorHandler);
            if (parameters == null) return null;
            if (parameters.Count > 1)
            {
                return UnsupportedFunctionWithName("Monthname with locale parameter", errorHandler);
            }

            String format = "%";
            return "FORMAT_TIMESTAMP(\"" + format + (isShort ? "b" : "B") + "\", " + parameters[0] + ")";
        }

        protected override string VisitEmpty(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler)
        {
            // An empty value maps to SQL NULL, whatever the node's arguments are.
            return "NULL";
        }

        protected override string VisitRandBetween(DatasetQueryFunctionNode node, Stack<object> stack, DataLayerErrorBlock errorHandler)
        {
            // BigQuery has no built-in RANDBETWEEN, so the base helper derives one from RAND.
            return base.RandBetweenUsingRand(node, stack, errorHandler);
        }
    }
}
