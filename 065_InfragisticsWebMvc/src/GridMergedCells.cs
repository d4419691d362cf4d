/*
 * Holds a merged-cells grid feature's settings as strings through the base class's SetString and
 * GetString. The constructor fixes the name, and the initial state is stored as a lowercase enum
 * name. The data-source transform passes the grid's source through unchanged.
 */
using System;
using System.Collections.Specialized;
using System.Dynamic;
using System.Linq;
using System.Text;
using System.Web;

namespace Infragistics.Web.Mvc
{
	public enum MergedCellsInitialState
	{
		Regular,
		Merged,
	}
	

	public class GridMergedCells : GridInheritableFeature 
	{
		public GridMergedCells()
		{
			this.SetString("name", "MergedCells");
		}
		
		public override string Name
		{
			get { return this.GetString("name"); }
		}

        public MergedCellsInitialState? InitialState
        {
            get 
            {
                if (this.GetString("initialState") != null)
                {
                    // Case-insensitive parsing turns the stored "merged" back into Merged.
                    return (MergedCellsInitialState?)Enum.Parse(typeof(MergedCellsInitialState),
                    this.GetString("initialState"), true); 
                }

                return null;               
            }
            set
            {
                this.SetString(
                    "initialState", 
                    ((value == null) ? null : value.ToString().ToLower()));
            }
        }

		public override void TransformDataSource(
								NameValueCollection queryString, 
								IGridModel grid, 
								out System.Linq.IQueryable queryable)
		{
			// A source that isn't IQueryable comes out as null, since the as-cast doesn't throw.
			queryable = grid.DataSource as IQueryable;
			
		}

	}
}
