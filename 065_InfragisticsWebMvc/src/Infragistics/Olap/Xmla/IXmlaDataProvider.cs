namespace Infragistics.Olap.Xmla
{
    using Infragistics.Olap.Core;

    /// <summary>
    /// A provider that answers both the discover and the execute requests of an XMLA server.
    /// </summary>
    internal interface IXmlaDataProvider : IOlapDiscoverDataProvider, IOlapExecuteCommandProvider
    {
    }
}
