/*
 * Holds one field's sort direction as a string option: "asc" for ascending, "desc" for descending
 * and null for none.
 */
namespace Infragistics.Web.Mvc.Mobile
{
    public class ListViewSortedField : ListViewDataExpression
    {
        #region Options
        public SortMode Direction
        {
            get {
                // Any non-null value other than "asc" reads back as Descending.
                if (GetString("direction") != null)
                {
                    return GetString("direction") == "asc" ? SortMode.Ascending : SortMode.Descending;
                }

                return SortMode.None;
            }
            set 
            {
                if(value == SortMode.None)
                {
                    SetString("direction", null);
                }
                else
                {
                    SetString("direction", value == SortMode.Ascending ? "asc" : "desc");
                }
            }
        }
        #endregion
    }
}
