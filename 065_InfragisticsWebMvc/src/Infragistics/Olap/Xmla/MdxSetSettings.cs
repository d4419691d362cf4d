/*
 * Per-set flags written through MdxDimensionAxisSettings; MdxSet reads AddCalculatedMembers while
 * rendering.
 */
namespace Infragistics.Olap.Xmla
{
    public class MdxSetSettings
    {       
        public bool VisualTotals
        {
            get;
            set;
        }       
        public bool AddCalculatedMembers
        {
            get;
            set;
        }
    }
}
