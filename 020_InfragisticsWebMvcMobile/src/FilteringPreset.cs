using System.Collections.Generic;
using Infragistics.Web.Mvc.Mobile;

namespace Infragistics.Web.Mvc.Mobile
{
	public class FilteringPreset : Preset
	{
		public FilteringPreset()
		{
			// The filtering feature adds the preset's fields to this list in place.
			FilteredFields = new List<ListViewFilteredField>();
		}

		public List<ListViewFilteredField> FilteredFields
		{
			// The list is kept in the key store under "filteredFields" so it is rendered with the
			// other options.
			get { return this.GetIEnumerable<List<ListViewFilteredField>>("filteredFields"); }
			set { this.SetIEnumerable<List<ListViewFilteredField>>("filteredFields", value); }
		}
	}
}
