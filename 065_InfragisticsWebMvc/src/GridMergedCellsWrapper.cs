/*
 * A fluent builder around one GridMergedCells instance created with the wrapper: each setter
 * writes to it and returns the wrapper so calls can chain.
 */
namespace Infragistics.Web.Mvc
{
	public class GridMergedCellsWrapper 
	{
		public GridMergedCellsWrapper InitialState(MergedCellsInitialState? initialState)
		{
			this.m.InitialState = initialState;
			return this;
		}
		
		public GridMergedCells MergedCells
		{ 
			get { return this.m; }
		}

		public GridMergedCellsWrapper Inherit(bool? inherit)
        {
            this.m.Inherit = inherit;
            return this;
        }

        private GridMergedCells m = new GridMergedCells();
	}

}
