using System;
using System.Globalization;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// This class serves as a holder to support custom CSS options of the Rating widget
    /// </summary>
    public class RatingVoteCSS : IModel
    {
        /// <summary>
        /// The value of the corresponding vote - can be an index of the vote starting with 0
        /// </summary>
        public int ItemIndex { get; set; }

        /// <summary>
        /// The name of the CSS class to be applied for the
        /// image when the current vote is empty
        /// </summary>
        public string EmptyCss { get; set; }

        /// <summary>
        /// The name of the CSS class to be applied for the
        /// image when the current vote is selected but not
        /// being hovered
        /// </summary>
        public string SelectedCss { get; set; }

        /// <summary>
        /// The name of the CSS class to be applied for the
        /// image when the current vote is being hovered
        /// </summary>
        public string HoverCss { get; set; }


        /// <summary>
        /// Transforms the values into a JSON representation
        /// </summary>
        /// <returns>A string with the server-side resources</returns>
        public string ToJson()
        {
            // Values sit inside single-quoted JavaScript strings, so apostrophes are escaped; for
            // example, it's becomes it\'s.
            Func<string, string> escapeJs = delegate(string s) { return s.Replace("'", "\\\'");};
            string innerJson = string.Empty;
            
            // Keys 0, 1 and 2 stand for empty, selected and hover, and empty classes are omitted.
            // With ItemIndex 2, EmptyCss "e" and HoverCss "h" the result is 2:{0:'e', 2:'h'}.
            if (!String.IsNullOrEmpty(EmptyCss))
            {
                innerJson += "0:'" + escapeJs(EmptyCss) + "'";
            }
            if (!String.IsNullOrEmpty(SelectedCss))
            {
                if (!String.IsNullOrEmpty(innerJson))
                {
                    innerJson += ", ";
                }
                innerJson += "1:'" + escapeJs(SelectedCss) + "'";
            }
            if (!String.IsNullOrEmpty(HoverCss))
            {
                if (!String.IsNullOrEmpty(innerJson))
                {
                    innerJson += ", ";
                }
                innerJson += "2:'" + escapeJs(HoverCss) + "'";
            }

            // Null means there is nothing to emit, and the list model drops such entries.
            if (String.IsNullOrEmpty(innerJson))
            {
                return null;
            }
            // Invariant culture keeps the key a plain integer whatever the server culture is.
            return ItemIndex.ToString(CultureInfo.InvariantCulture) + ":{" + innerJson + "}";
        }
    }
}
