/*
 * Slicer axis settings with no options beyond the base.
 */
namespace Infragistics.Olap.Xmla
{
    public class MdxSlicerAxisSettings : MdxAxisSettings
    {
        public MdxSlicerAxisSettings() : base()
        {
        }
    }
}
