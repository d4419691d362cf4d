namespace Infragistics.Web.Mvc
{
    /// <summary>
    /// Base fluent builder for legends. A is the concrete builder type returned by every setter,
    /// and M is the model created once per builder.
    /// </summary>
    public abstract class LegendBase<T, M, A>
        where T : class
        where M : LegendBaseModel, new()
        where A : LegendBase<T, M, A>
    {

        /// <summary>
        /// Returns the same model for the builder's whole lifetime, so values set through it and
        /// through setters are shared.
        /// </summary>
        public M Model { get { return this._model; } }

        /// <summary>
        /// Sets CSS style to be applied to the legend items list element.
        /// </summary>
        public A LegendItemsListStyle(string legendItemsListStyle)
        {
            this.Model.LegendItemsListStyle = legendItemsListStyle;
            // The cast relies on the constraint that A derives from LegendBase<T, M, A>.
            return (A)this;
        }

        /// <summary>
        /// Sets CSS style to be applied to each legend item element.
        /// </summary>
        public A LegendItemStyle(string legendItemStyle)
        {
            this.Model.LegendItemStyle = legendItemStyle;
            return (A)this;
        }

        /// <summary>
        /// Sets CSS style to be applied to each legend item badge element.
        /// </summary>
        public A LegendItemBadgeStyle(string legendItemBadgeStyle)
        {
            this.Model.LegendItemBadgeStyle = legendItemBadgeStyle;
            return (A)this;
        }

        /// <summary>
        /// Sets CSS style to be applied to each legend item text element.
        /// </summary>
        public A LegendItemTextStyle(string legendItemTextStyle)
        {
            this.Model.LegendItemTextStyle = legendItemTextStyle;
            return (A)this;
        }


        /// <summary>
        /// Created as each builder is built, so every builder has its own model.
        /// </summary>
        private M _model = new M();
    }
}
