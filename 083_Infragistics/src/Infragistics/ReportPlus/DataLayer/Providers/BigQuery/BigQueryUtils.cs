/*
 * Turns a field name into a BigQuery-safe identifier for both the query builder and the expression
 * visitor.
 */
using System;
using static Infragistics.ReportPlus.DataLayer.NativeDataLayerUtility;

namespace Infragistics.ReportPlus.DataLayer.Providers.BigQuery
{
    internal class BigQueryUtils
    {
        /// <summary>
        /// Replaces each character that is not an ASCII letter, an underscore or a non-leading
        /// digit with "_", and adds a prefix only if something changed. For example, "order date"
        /// becomes "_infragistics_sanitised_order_date".
        /// </summary>
        internal static String SanitisedField(String field)
        {
            String returnValue = "";

            for (int i = 0; i < field.Length; i++)
            {
                Char ch = field[i];

                if (IsLetter(ch) || ch == '_' || (i>0 && IsNumber(ch)))
                {
                    returnValue += CharToString(ch);
                }
                else
                {
                    returnValue += "_";
                }
            }

            if (returnValue != field)
            {
                return "_infragistics_sanitised_" + returnValue;
            }
            
            return field;
        }

        private static Boolean IsNumber(Char ch)
        {
            return ((ch >= '0') && (ch <= '9'));
        }
        private static Boolean IsLetter(Char ch)
        {
            return ((ch >= 'a') && (ch <= 'z')) || ((ch >= 'A') && (ch <= 'Z'));
        }
    }
}
