namespace Infragistics.Web.Mvc.Mobile
{
	/// <summary>
	/// Represents the base for axes with categories meant to be displayed on a <see cref="VerticalAnchoredCategorySeries&lt;T,M,A&gt;"/> or <see cref="HorizontalAnchoredCategorySeries&lt;T,M,A&gt;"/>.
	/// </summary>
	/// <typeparam name="T">The item type of the collection data source.</typeparam>
	/// <typeparam name="M">The type of the data model representing the axis.</typeparam>
	/// <typeparam name="A">The actual type that builds the axis.</typeparam>
	public abstract class CategoryAxisBase<T, M, A> : Axis<T, M, A>
        where T : class
        where M : CategoryAxisBaseModel, new()
        where A : CategoryAxisBase<T, M, A>
    {
        #region Methods

        #region Public

		/// <summary>
		/// Sets the <see cref="CategoryAxisBaseModel.Gap"/> property.
		/// </summary>
		/// <param name="gap">The gap.</param>
		/// <returns>The axis object on which the property is set. Could be used for chainig methods.</returns>
		public A Gap(double gap)
		{
			M model = this.Model;
			// Written through the model so the builder keeps no state of its own; the model text
			// gives a default of 30% when left unset.
			model.Gap = gap;
			return (A)this;
		}

		/// <summary>
		/// Sets the <see cref="CategoryAxisBaseModel.Overlap"/> property.
		/// </summary>
		/// <param name="overlap">The overlap.</param>
		/// <returns>The axis object on which the property is set. Could be used for chainig methods.</returns>
		public A Overlap(double overlap)
		{
			M model = this.Model;
			// The model text recommends values from -1 to +1; larger values are accepted here
			// without a check.
			model.Overlap = overlap;
			return (A)this;
		}

        #endregion
        #endregion
    }
}
