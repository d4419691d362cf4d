/*
 * Replaces only the first or the last match of a substring and returns the source unchanged when
 * there is no match. For example, ReplaceLast("a.b.c", ".", "_") gives "a.b_c".
 */
using System;
using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
    public static class StringExtensions
    {
        public static string ReplaceFirst(string source, string find, string replace)
        {
            // IndexOf(string) compares using the current culture.
            int pos = source.IndexOf(find);
            if (pos < 0)
            {
                return source;
            }
            string result = source.Remove(pos, find.Length).Insert(pos, replace);
            return result;
        }

        public static string ReplaceLast(string source, string find, string replace)
        {
            int pos = source.LastIndexOf(find);
            if (pos < 0)
            {
                return source;
            }
            string result = source.Remove(pos, find.Length).Insert(pos, replace);
            return result;
        }
    }
}
