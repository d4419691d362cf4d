using System.Collections.Generic;

namespace Infragistics.Web.Mvc.Mobile 
{
	/// <summary>
	/// Represents a filtering preset to describe default filtering that should initally be applied
	/// to the data set.
	/// </summary>
	public class FilteringPreset : Preset
	{
		/// <summary>
		/// Initializes a new instance of the FilteringPreset class.
		/// </summary>
		public FilteringPreset()
		{ ; }

		/// <summary>
		/// Gets/sets a collection of the field filters.
		/// </summary>
		public List<ListViewFilteredField> FilteredFields
		{
			get
			{
				// The filters are read from and written to the model store under the
				// filteredFields key.
				return this.GetIEnumerable<List<ListViewFilteredField>>( "filteredFields" );
			}
			set
			{
				// Assigning replaces the whole list instead of merging with filters already
				// stored.
				this.SetIEnumerable<List<ListViewFilteredField>>( "filteredFields", value );
			}
		}
	}
}
