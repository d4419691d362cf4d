using System;
namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Extensions methods for string class. 
    /// </summary>
    public static class StringExtensions
    {

        /// <summary>
        /// Replaces first occurrence of find string in source
        /// </summary>
        /// <param name="source"></param>
        /// <param name="find"></param>
        /// <param name="replace"></param>
        /// <returns></returns>
        public static string ReplaceFirst(this string source, string find, string replace)
        {
            // A null source or find throws. The search uses the current culture. For example,
            // ReplaceFirst("a.b.c", ".", "-") gives "a-b.c".
            int location = source.IndexOf(find);
            if (location < 0)
            {
                return source;
            }
            return source.Remove(location, find.Length).Insert(location, replace);
        }

        /// <summary>
        /// Replaces last occurrence of source string
        /// </summary>
        /// <param name="source"></param>
        /// <param name="find"></param>
        /// <param name="replace"></param>
        /// <returns></returns>
        public static string ReplaceLast(this string source, string find, string replace)
        {
            // For example, ReplaceLast("a.b.c", ".", "-") gives "a.b-c". When find is absent,
            // source is returned unchanged.
            int location = source.LastIndexOf(find);
            if (location < 0)
            {
                return source;
            }
            return source.Remove(location, find.Length).Insert(location, replace);
        }
    }
}
