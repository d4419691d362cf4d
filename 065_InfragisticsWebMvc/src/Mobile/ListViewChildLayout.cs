using System.Web.Mvc;

namespace Infragistics.Web.Mvc.Mobile 
{
	/// <summary>
	/// Represents a list view child layout
	/// </summary>
	/// <typeparam name="T">The list view data type</typeparam>
	public class ListViewChildLayout<T> : ListView<T>, IListViewChildLayout<T> 
		where T : class 
    {
		/// <summary>
		/// Initializes a new instance of the ListViewChildLayout class.
		/// </summary>
		public ListViewChildLayout()
		{ ; }

		/// <summary>
		/// Initializes a new instance of the ListViewChildLayout class with the associated key.
		/// </summary>
		/// <param name="key">The key</param>
		public ListViewChildLayout( string key )
        {
            // This constructor swaps the base ListViewModel for a child layout model; Key() below
            // casts to that type, so it only works on instances built through this constructor.
            this.Model = new ListViewChildLayoutModel();
            ((ListViewChildLayoutModel)this.Model).Key = key;
        }

        /// <summary>
        /// Sets the key associated with the child layout
        /// </summary>
        /// <remarks>
        /// The key is used by the filtering and grouping features to determine context and match fields or apply groups against.
        /// </remarks>
        /// <param name="key">The key</param>
        /// <returns>The child layout</returns>
        public IListViewChildLayout<T> Key( string key )
        {
            ((ListViewChildLayoutModel)this.Model).Key = key;
            // Returns the child layout interface so key setting can be chained with the other
            // builder calls.
            return this;
        }

    }
}
