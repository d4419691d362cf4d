using System.Collections.Generic;

namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Builder class used for building vote csses
    /// </summary>
    public class RatingVoteCSSBuilder
    {
        /// <summary>
        /// Gets or sets the model
        /// </summary>
        public List<RatingVoteCSS> Model { get; set; }

        /// <summary>
        /// Constructor of the <see cref="RatingVoteCSSBuilder"/> class.
        /// </summary>
        /// <param name="model">The model</param>
        public RatingVoteCSSBuilder(List<RatingVoteCSS> model)
        {
            this.Model = model;    
        }

        /// <summary>
        /// Adds a new vote CSS.
        /// </summary>
        /// <returns>The wrapper</returns>
        public RatingVoteCSSWrapper AddVoteCSS()
        {
            // The entry joins the shared list before the wrapper is returned, so it counts even if
            // never configured. An unconfigured entry has ItemIndex 0 and no classes, and
            // serializes to nothing.
            RatingVoteCSS css = new RatingVoteCSS();
            this.Model.Add(css);
            return new RatingVoteCSSWrapper(css);
        }
    }
}
