    
/*
 * Names the starting cell-merging state: Regular (0) or Merged (1).
 */
namespace Infragistics.Web.Mvc
{
    public enum CellMergingInitialState
    {
        Regular = 0,

        Merged = 1,
    }
}
