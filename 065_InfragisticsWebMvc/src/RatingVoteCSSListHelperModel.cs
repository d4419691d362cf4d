using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// An internal helper class used for the JSON serializer to properly create options of he Rating widget
    /// </summary>
    internal class RatingVoteCSSListHelperModel : IModel
    {
        /// <summary>
        /// Defines a list of custom CSS vote items
        /// </summary>
        public List<RatingVoteCSS> List { get; set; }

        /// <summary>
        /// Constructor of the <see cref="RatingVoteCSSListHelperModel"/> class.
        /// </summary>
        public RatingVoteCSSListHelperModel()
        {
            // Starts with an empty list. The other constructor keeps the given list as is, shared
            // with the caller.
            this.List = new List<RatingVoteCSS>();
        }

        /// <summary>
        /// Constructor of the <see cref="RatingVoteCSSListHelperModel"/> class.
        /// </summary>
        /// <param name="list">The list to be used</param>
        public RatingVoteCSSListHelperModel(List<RatingVoteCSS> list)
        {
            this.List = list;
        }

        /// <summary>
        /// Transforms the values into a JSON representation
        /// </summary>
        /// <returns>The JSON-encoded options</returns>
        public string ToJson()
        {
            // The query is lazy, so Count, First and Skip each call ToJson again on every entry.
            // Entries without classes are dropped.
            IEnumerable<string> jsonCSSList = this.List.Select( (css) => css.ToJson()).Where( (s) => s != null);
            // Null when no entry has classes. Two entries give { 0:{0:'e'}, 2:{1:'s'} }.
            if (jsonCSSList.Count() == 0)
            {
                return null;
            }

            StringBuilder builder = new StringBuilder();
            builder.Append("{ ");
            builder.Append(jsonCSSList.First());
            foreach (string json in jsonCSSList.Skip(1))
            {
                builder.AppendFormat(", {0}", json);
            }

            builder.Append(" }");
            return builder.ToString();
        }
    }
}
