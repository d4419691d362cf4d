namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Wrapper class used for defining custom CSSes of the <see cref="RatingModel"/> class
    /// </summary>
    public class RatingVoteCSSWrapper
    {
        /// <summary>
        /// Gets or sets the model
        /// </summary>
        public RatingVoteCSS Model { get; set; }

        /// <summary>
        /// Constructor of the <see cref="RatingVoteCSSWrapper"/> class.
        /// </summary>
        /// <param name="model">The model</param>
        public RatingVoteCSSWrapper(RatingVoteCSS model)
        {
            // Edits the entry in place. The builder has already added that entry to the list.
            this.Model = model;
        }

        /// <summary>
        /// Defines the vote index
        /// </summary>
        /// <param name="itemIndex">The vote index.</param>
        /// <returns>The wrapper</returns>
        public RatingVoteCSSWrapper ItemIndex(int itemIndex)
        {
            // This becomes the object key in the emitted options, so two entries with the same
            // index produce duplicate keys.
            this.Model.ItemIndex = itemIndex;
            return this;
        }

        /// <summary>
        /// Defines the empty CSS.
        /// </summary>
        /// <param name="emptyCss">The empty CSS</param>
        /// <returns>The wrapper</returns>
        public RatingVoteCSSWrapper EmptyCss(string emptyCss)
        {
            // A null or empty value for this or either other class leaves its key out of the
            // output, rather than sending an empty string.
            this.Model.EmptyCss = emptyCss;
            return this;
        }

        /// <summary>
        /// Defines the selected CSS.
        /// </summary>
        /// <param name="selectedCss">The selected CSS</param>
        /// <returns>The wrapper</returns>
        public RatingVoteCSSWrapper SelectedCss(string selectedCss)
        {
            this.Model.SelectedCss = selectedCss;
            return this;
        }

        /// <summary>
        /// Defines the hover CSS.
        /// </summary>
        /// <param name="hoverCss">The hover CSS</param>
        /// <returns>The wrapper</returns>
        public RatingVoteCSSWrapper HoverCss(string hoverCss)
        {
            this.Model.HoverCss = hoverCss;
            return this;
        }
    }
}
