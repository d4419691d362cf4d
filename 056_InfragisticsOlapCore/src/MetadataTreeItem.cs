using Infragistics.Olap.Core.Data;

namespace Infragistics.Olap.Core
{
    internal enum MetadataTreeItemType
    {
        Cube,
        Dimension,
        Hierarchy,
        Level,
        Measures,
        Measure,
    }

    /// <summary>
    /// A node of the tree of the cube's metadata: the cube, its dimensions with their hierarchies
    /// and levels, and the measures.
    /// </summary>
    internal class MetadataTreeItem
    {
        public MetadataTreeItem()
        {
            this.Children = new ArrayListCollection<MetadataTreeItem>();
        }

        public string Caption { get; set; }

        public MetadataTreeItemType ItemType { get; set; }

        public ICoreOlapElement DataObject { get; set; }

        public ArrayListCollection<MetadataTreeItem> Children { get; private set; }
    }
}
