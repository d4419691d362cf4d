/*
 * Abstract common base for the dimension and slicer axis settings.
 */
namespace Infragistics.Olap.Xmla
{
    public abstract class MdxAxisSettings
    {
        protected MdxAxisSettings()
        { }
    }
}
