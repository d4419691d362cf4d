namespace Infragistics.Olap.FlatData
{
    using Infragistics.Olap.Core;

    /// <summary>
    /// Creates the data providers of a flat data source.
    /// </summary>
    internal interface IFlatDataProviderFactory : IOlapDataProviderFactory
    {
    }
}
