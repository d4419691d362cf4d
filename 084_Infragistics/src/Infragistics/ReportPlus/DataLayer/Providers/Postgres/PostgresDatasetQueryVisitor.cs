/*
 * Translates dataset expression nodes into PostgreSQL SQL text by overriding the base SQL
 * visitor's per-function hooks. Most overrides take the already-translated argument strings from
 * ProcessParameters, check their count and splice them into a Postgres function call or cast. A
 * wrong count yields null, and some overrides report it through errorHandler first. Field names
 * are double-quoted, and the time zone strings this class builds are single-quoted, with embedded
 * quotes doubled in both cases. Current-time functions use timezone('utc', now()), so the result
 * is a UTC timestamp without time zone.
 */
using Infragistics.ReportPlus.DataLayer.Api.Dataset;
using Infragistics.ReportPlus.DataLayer.Engine;
using Infragistics.ReportPlus.DataLayer.Engine.Expressions.Date;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Infragistics.ReportPlus.DataLayer.Providers.Postgres
{
  public class PostgresDatasetQueryVisitor : BaseSqlDatasetQueryVisitor
  {
    /// <summary>
    /// Passes the Postgres string-position function name strpos to the base visitor.
    /// </summary>
    public PostgresDatasetQueryVisitor(IDataLayerContext context)
      : base(context, "strpos")
    {
    }

    protected override string VisitFieldReference(
      DatasetQueryFieldReferenceNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      // Quoting keeps the field name's exact case and lets reserved words serve as column names,
      // because Postgres folds unquoted identifiers to lower case.
      return PostgresDatasetQueryVisitor.QuoteIdentifier(node.FieldName);
    }

    private static string QuoteIdentifier(string name)
    {
      // Embedded double quotes are doubled and null becomes an empty name, so a"b becomes "a""b".
      return "\"" + (name ?? string.Empty).Replace("\"", "\"\"") + "\"";
    }

    private static string QuoteLiteral(string value)
    {
      // Embedded single quotes are doubled and null becomes an empty literal, so it's becomes
      // 'it''s'.
      return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
    }

    protected override string VisitLog10(
      DatasetQueryFunctionNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      // Log10 shares VisitLog, whose single-argument form is already base 10.
      return this.VisitLog(node, stack, errorHandler);
    }

    protected override string VisitLog(
      DatasetQueryFunctionNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      List<string> list = base.ProcessParameters(node, stack, errorHandler);
      int num = list == null ? 0 : list.Count;
      switch (num)
      {
        case 1:
        case 2:
          // With one argument the result is LOG(10, x). With two arguments, element 0 goes first
          // and element 1 second, and both are cast to numeric.
          return num != 1 ? "LOG(CAST(" + list[0] + " AS numeric), CAST(" + list[1] + " AS numeric))" : "LOG(10, CAST(" + list[0] + " AS numeric))";
        default:
          return (string) null;
      }
    }

    protected override string VisitNow(
      DatasetQueryFunctionNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      // now() is converted to a UTC timestamp without time zone, whatever the server session's
      // time zone is.
      return "timezone('utc', now())";
    }

    protected override string VisitToday(
      DatasetQueryFunctionNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      // Today is the date part of the UTC timestamp used by Now.
      return "cast(timezone('utc', now()) as date)";
    }

    protected override string VisitMonthName(
      DatasetQueryFunctionNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      List<string> parameters = this.ProcessParameters(node, stack, errorHandler);
      if (parameters == null || parameters.Count != 1)
        return (string) null;
      string str = parameters[0];
      // to_char pads 'Month' to a fixed width, and trim strips the trailing blanks.
      return "trim(to_char(" + str + ",'Month'))";
    }

    protected override string VisitMonthShortName(
      DatasetQueryFunctionNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      List<string> parameters = this.ProcessParameters(node, stack, errorHandler);
      if (parameters == null || parameters.Count != 1)
        return (string) null;
      string str = parameters[0];
      return "trim(to_char(" + str + ",'Mon'))";
    }

    protected override string GetConcatenateOperator()
    {
      // Postgres concatenates strings with || rather than +.
      return "||";
    }

    protected override string VisitDate(
      DatasetQueryFunctionNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      List<string> strList = this.ProcessParameters(node, stack, errorHandler);
      if (strList == null)
        return (string) null;
      int count = strList.Count;
      // With no arguments, Date returns the current UTC timestamp, not a date.
      if (count == 0)
        return "timezone('utc', now())";
      StringBuilder sb = new StringBuilder();
      sb.Append("CAST(");
      int num = 0;
      // The list is read from its end, so the element at the highest index is written first as the
      // year. Each part is cast to text and joined into a timestamp string.
      for (int index = count - 1; index >= 0; --index)
      {
        if (num > 0)
        {
          sb.Append(" || ");
          // Separators are chosen by position: before parts 2 and 3 a dash, before part 4 a space,
          // and before parts 5 and 6 a colon. Six parts p5..p0 give p5-p4-p3 p2:p1:p0.
          if (num < 3)
            sb.Append("'-'");
          else if (num == 3)
            sb.Append("' '");
          else
            sb.Append("':'");
          sb.Append(" || ");
        }
        sb.Append("CAST(");
        sb.Append(strList[index]);
        sb.Append(" AS TEXT)");
        ++num;
      }
      // Missing trailing parts are filled so that the string stays a valid timestamp. One part
      // becomes year-01-01, two become year-month-01, four gain ':00:00' and five gain ':00',
      // while three or six parts need nothing.
      if (count == 1)
        sb.Append(" || '-01-01'");
      if (count == 2)
        sb.Append(" || '-01'");
      if (count == 4)
        sb.Append(" || ':00:00'");
      if (count == 5)
        sb.Append(" || ':00'");
      sb.Append(" AS TIMESTAMP)");
      return Infragistics.ReportPlus.DataLayer.NativeDataLayerUtility.GetStringFromBuilder(sb);
    }

    protected override string VisitWeekDay(
      DatasetQueryFunctionNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      return this.VisitFunction(node, stack, "date_part('dow', ", ",", ")+1", errorHandler);
    }

    protected override string VisitWeekNum(
      DatasetQueryFunctionNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      return this.VisitFunction(node, stack, "date_part('week',", ",", ")", errorHandler);
    }

    protected override string VisitEmpty(
      DatasetQueryFunctionNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      return "NULL";
    }

    protected override string VisitTime(
      DatasetQueryFunctionNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      List<string> strList = this.ProcessParameters(node, stack, errorHandler);
      if (strList == null)
        return (string) null;
      int count = strList.Count;
      // With no arguments, Time also returns the current UTC timestamp.
      if (count == 0)
        return "timezone('utc', now())";
      StringBuilder sb = new StringBuilder();
      sb.Append("CAST(");
      int num = 0;
      for (int index = count - 1; index >= 0; --index)
      {
        if (num > 0)
        {
          // Parts are joined by colons, and a fourth part follows a dot. Three parts p2..p0 give
          // p2:p1:p0, and four give p2 preceded by p3 and then .p0 as fractional seconds.
          if (num < 3)
            sb.Append(" || ':' || ");
          else
            sb.Append(" || '.' || ");
        }
        sb.Append("CAST(");
        sb.Append(strList[index]);
        sb.Append(" AS TEXT)");
        ++num;
      }
      // One part is treated as the hour and gains ':00:00', and two parts gain ':00', so that a
      // full time string is cast.
      if (count == 1)
        sb.Append(" || ':00:00'");
      if (count == 2)
        sb.Append(" || ':00'");
      sb.Append(" AS TIME)");
      return Infragistics.ReportPlus.DataLayer.NativeDataLayerUtility.GetStringFromBuilder(sb);
    }

    protected override string VisitTrue(
      DatasetQueryFunctionNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      // Postgres has native boolean literals, so true and false are emitted directly.
      return "true";
    }

    protected override string VisitFalse(
      DatasetQueryFunctionNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      return "false";
    }

    protected override string VisitTrunc(
      DatasetQueryFunctionNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      // Trunc, Replace, Exp, Rand and Mid map by name onto the Postgres functions TRUNC, REPLACE,
      // EXP, RANDOM and SUBSTRING.
      return this.VisitFunctionWithName(node, stack, "TRUNC", errorHandler);
    }

    /// <summary>
    /// Uses the second parameter as the lower end and adds RANDOM() times the difference plus one, then
    /// floors the result.
    /// </summary>
    protected override string VisitRandBetween(
      DatasetQueryFunctionNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      List<string> parameters = this.ProcessParameters(node, stack, errorHandler);
      if (parameters == null || parameters.Count != 2)
        return null;
      string upper = parameters[0];
      string lower = parameters[1];
      // With lower 1 and upper 6, RANDOM() in [0,1) times 6 plus 1 gives a value in [1,7), and
      // FLOOR turns it into an integer from 1 to 6.
      return "FLOOR((" + lower + ") + RANDOM() * ((" + upper + ")-(" + lower + ")+1))";
    }

    protected override string VisitReplace(
      DatasetQueryFunctionNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      return this.VisitFunctionWithName(node, stack, "REPLACE", errorHandler);
    }

    protected override string VisitYear(
      DatasetQueryFunctionNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      return this.VisitFunction(node, stack, "date_part('year',", ",", ")", errorHandler);
    }

    protected override string VisitQuarter(
      DatasetQueryFunctionNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      return this.VisitFunction(node, stack, "date_part('quarter',", ",", ")", errorHandler);
    }

    protected override string VisitMonth(
      DatasetQueryFunctionNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      return this.VisitFunction(node, stack, "date_part('month',", ",", ")", errorHandler);
    }

    protected override string VisitDay(
      DatasetQueryFunctionNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      return this.VisitFunction(node, stack, "date_part('day',", ",", ")", errorHandler);
    }

    protected override string VisitHour(
      DatasetQueryFunctionNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      return this.VisitFunction(node, stack, "date_part('hour',", ",", ")", errorHandler);
    }

    protected override string VisitMinute(
      DatasetQueryFunctionNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      return this.VisitFunction(node, stack, "date_part('minute',", ",", ")", errorHandler);
    }

    protected override string VisitMod(
      DatasetQueryFunctionNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      List<string> source = this.ProcessParameters(node, stack, errorHandler);
      // Exactly two arguments are required, and any other count returns null without reporting an
      // error. The last element is the dividend, the first is the divisor, and both are cast to
      // numeric.
      return (source == null ? 0 : source.Count) != 2 ? (string) null : "MOD(CAST(" + source.Last<string>() + " AS numeric), CAST(" + source.First<string>() + " AS numeric))";
    }

    protected override string VisitSecond(
      DatasetQueryFunctionNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      return this.VisitFunction(node, stack, "date_part('second',", ",", ")", errorHandler);
    }

    protected override string VisitExp(
      DatasetQueryFunctionNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      return this.VisitFunctionWithName(node, stack, "EXP", errorHandler);
    }

    protected override string VisitRand(
      DatasetQueryFunctionNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      return this.VisitFunctionWithName(node, stack, "RANDOM", errorHandler);
    }

    protected override string VisitMid(
      DatasetQueryFunctionNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      return this.VisitFunctionWithName(node, stack, "SUBSTRING", errorHandler);
    }

    protected override string VisitApplyTimeZone(
      DatasetQueryFunctionNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      // The top of the stack is read before ProcessParameters consumes the arguments, so a
      // constant string time zone can be recognised as such.
      object obj = stack.Peek();
      List<string> strList = this.ProcessParameters(node, stack, errorHandler);
      if ((strList == null ? 0 : strList.Count) != 2)
      {
        errorHandler.Invoke(new ReportPlusError("Wrong number of parameters for function ApplyTimeZone"));
        return (string) null;
      }
      string fixedTimeZoneName;
      // A constant string is re-quoted as a literal. Otherwise the translated SQL in element 0 is
      // used as the zone expression.
      if (obj is DatasetQueryConstantNode && ((DatasetQueryConstantNode) obj).Value is string)
        fixedTimeZoneName = PostgresDatasetQueryVisitor.QuoteLiteral((((DatasetQueryConstantNode) obj).Value as object)?.ToString());
      else if (strList[0] != null && strList[0].Length > 0)
        fixedTimeZoneName = strList[0];
      else
      {
        errorHandler.Invoke(new ReportPlusError("Only constant string values are supported for function ApplyTimeZone in time zone parameter"));
        return (string) null;
      }
      string str;
      if (fixedTimeZoneName == null)
      {
        errorHandler.Invoke(new ReportPlusError("Was not possible to obtain appropiate time zone"));
        str = (string) null;
      }
      else
        str = strList[1] + "::timestamp AT TIME ZONE 'UTC' AT TIME ZONE " + fixedTimeZoneName;
      return str;
    }

    protected override string VisitCurrentTimeZone(
      DatasetQueryFunctionNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      string quotedTimeZone = null;
      Dictionary<string, object> globalVariables = (Dictionary<string, object>) this.GlobalVariables;
      // The current zone comes from the _userTimeZone global variable. A missing entry or a
      // non-string value leads to the error below.
      if (globalVariables != null && globalVariables.ContainsKey("_userTimeZone"))
      {
        string userTimeZone = globalVariables["_userTimeZone"] as string;
        if (userTimeZone != null)
          quotedTimeZone = PostgresDatasetQueryVisitor.QuoteLiteral(userTimeZone);
      }
      if (quotedTimeZone == null)
      {
        errorHandler.Invoke(new ReportPlusError("Was not possible to obtain current time zone"));
        return null;
      }
      return quotedTimeZone;
    }

    protected override string VisitEndOfMonth(
      DatasetQueryFunctionNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      List<string> source = this.ProcessParameters(node, stack, errorHandler);
      if ((source == null ? 0 : source.Count) != 1)
      {
        errorHandler.Invoke(new ReportPlusError("Wrong number of parameters for function EndOfMonth"));
        return (string) null;
      }
      // The value is truncated to the first of its month, then one month is added and one day
      // subtracted, so the 15th of February in a leap year gives the 29th.
      return "(date_trunc('month',  " + source[0] + ") + interval '1 month - 1 day')";
    }

    protected override string VisitDateDiff(
      DatasetQueryFunctionNode node,
      Stack<object> stack,
      DataLayerErrorBlock errorHandler)
    {
      // As in ApplyTimeZone, the stack top is inspected before the parameters are processed, to
      // detect a constant lapse string.
      object obj = stack.Peek();
      List<string> source = this.ProcessParameters(node, stack, errorHandler);
      if ((source == null ? 0 : source.Count) != 3)
      {
        errorHandler.Invoke(new ReportPlusError("Wrong number of parameters for function DateDiff"));
        return (string) null;
      }
      string lapse;
      if (obj is DatasetQueryConstantNode && ((DatasetQueryConstantNode) obj).Value is string)
        lapse = ((DatasetQueryConstantNode) obj).Value?.ToString();
      else if (source[0] != null && source[0].Length > 0)
        lapse = source[0];
      else
      {
        errorHandler.Invoke(new ReportPlusError("Only constant string values are supported for function DateDiff in lapse parameter"));
        return (string) null;
      }
      if (lapse == null)
      {
        errorHandler.Invoke(new ReportPlusError("Was not possible to obtain appropiate lapse"));
        return (string) null;
      }
      // The lapse is matched case-insensitively.
      string upper = lapse.ToUpper();
      if (upper == "DH")
        return "extract (h from (" + source[1] + "::timestamp - " + source[2] + "::timestamp))";
      if (upper == "D")
        return "extract (d from (" + source[1] + "::timestamp - " + source[2] + "::timestamp))";
      if (upper == "H")
        return "extract (d from (" + source[1] + "::timestamp - " + source[2] + "::timestamp)) * 24+ extract (h from (" + source[1] + "::timestamp - " + source[2] + "::timestamp))";
      // Any other lapse is reported with the shared DateDiff invalid-lapse error, and null is
      // returned.
      errorHandler.Invoke(ExprFunctionNodeDatediff.GetInvalidLapseError(lapse));
      return (string) null;
    }
  }
}
