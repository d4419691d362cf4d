namespace Infragistics.Olap.Xmla
{
    /// <summary>
    /// The MDX data source over a server; the options' DataProviderFactory talks to it.
    /// </summary>
    internal class XmlaDataSourceInternal : MdxDataSourceInternal
    {
        public XmlaDataSourceInternal(MdxDataSourceOptions options)
            : base(options)
        {
        }
    }
}
