/*
 * A sorting preset that carries grouping options and its sorted fields, all kept in the inherited
 * option store.
 */
using System.Collections.Generic;

namespace Infragistics.Web.Mvc.Mobile
{
    public class SortingPreset : Preset
    {
        public SortingPreset()
        {
            // The sorting feature adds the preset's fields to this list in place.
            SortedFields = new List<ListViewSortedField>();
        }

        #region OPtions
        #region Grouping
        public bool? ShowGrouping
        {
            get { return GetBool("showGrouping"); }
            set { SetBool("showGrouping", value); }
        }

        public string GroupComparerFunction
        {
            get { return GetString("groupComparerFunction"); }
            set { SetString("groupComparerFunction", value); }
        }

        public string GroupNameFunction
        {
            get { return GetString("groupNameFunction"); }
            set { SetString("groupNameFunction", value); }
        }
        #endregion

        /// <summary>
        /// SortingPresetWrapper.SortedFields replaces this list wholesale, while GeneratePresets
        /// adds to the list returned here.
        /// </summary>
        public List<ListViewSortedField> SortedFields
        {
            get { return GetIEnumerable<List<ListViewSortedField>>("sortedFields"); }
            set { SetIEnumerable<List<ListViewSortedField>>("sortedFields", value); }
        }
        #endregion
    }
}
