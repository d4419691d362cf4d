namespace Infragistics.Olap.Data
{
    /// <summary>
    /// A hierarchy of a cube; placed in an area it is itself the area item.
    /// </summary>
    public interface IHierarchy : IAreaItemViewModel
    {
    }
}
