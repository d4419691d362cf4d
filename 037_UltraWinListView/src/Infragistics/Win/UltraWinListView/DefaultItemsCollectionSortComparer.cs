/*
 * Orders list view items by the column that was the list view's sort column when this comparer was
 * built. A comparer supplied by that column takes precedence. Otherwise each item's value for the
 * column is compared: the item's own value for a non-subitem column, or its subitem value. Those
 * values are converted to editor text when needed.
 */
using System;
using System.Collections;

namespace Infragistics.Win.UltraWinListView
{
    internal class DefaultItemsCollectionSortComparer : IComparer
    {
        UltraListView listView;

        UltraListViewColumnBase sortColumn;

        internal DefaultItemsCollectionSortComparer( UltraListView listView )
        {

            this.listView = listView;

            // The sort column is read once here, so the comparer keeps using this column even if
            // the list view's SortColumn is later reassigned.
            this.sortColumn = listView.SortColumn;
        }

        #region IComparer Members

        int IComparer.Compare( object x, object y )
        {
            int result = 0;
            IComparer columnComparer = this.sortColumn.SortComparer;
            if ( columnComparer != null )
            {
                result = columnComparer.Compare( x, y );
            }
            else
            {
                UltraListViewItem x1 = x as UltraListViewItem;
                UltraListViewItem y1 = y as UltraListViewItem;

                // These early returns skip the descending flip below, so null or non-item entries
                // sort first in either direction.
                if ( x1 == y1 )
                    return 0;
                if ( x1 == null )
                    return -1;
                if ( y1 == null )
                    return 1;

                UltraListViewSubItemColumn subItemColumn = this.sortColumn as UltraListViewSubItemColumn;
            
                EmbeddableEditorBase editor = this.sortColumn.SettingsResolved.Editor;
                EmbeddableEditorOwnerBase owner = null;
           
                if ( subItemColumn == null )
                    owner = this.listView.ItemSettings.EditorOwner;
                else
                    owner = subItemColumn.EditorOwner;

                object xValue = subItemColumn != null ? x1.GetSubItemValue( subItemColumn ) : x1.Value;
                object yValue = subItemColumn != null ? y1.GetSubItemValue( subItemColumn ) : y1.Value;

                bool comparesByValue = editor.ComparesByValue( owner, x1 );
                // Text is used when the editor doesn't compare by value, or when the values'
                // runtime types differ (for example an int and a string), so that CompareTo
                // receives matching types.
                if ( !comparesByValue || xValue != null && yValue != null && xValue.GetType() != yValue.GetType() )
                {
                    xValue = editor.DataValueToText( xValue, owner, x1 );
                    yValue = editor.DataValueToText( yValue, owner, y1 );
                }

                // A null or non-comparable xValue falls through to DefaultCompare.
                if ( xValue is IComparable )
                    result = ((IComparable)xValue).CompareTo( yValue );
                else
                    result = UltraListViewItemsCollection.DefaultCompare( xValue, yValue );
            }

            // Descending order negates any result, including a column comparer's; for example, 1
            // becomes -1.
            result *= (sortColumn.Sorting == Sorting.Descending ? -1 : 1);

            return result;
        }

        #endregion
    }

}
