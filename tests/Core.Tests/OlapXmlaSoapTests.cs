using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Infragistics.Olap.Core;
using Infragistics.Olap.Core.Data;
using Infragistics.Olap.Xmla;
using Infragistics.Olap.Xmla.SOAP;
using Xunit;

/// <summary>
/// The MDX data source connected through 065's XmlaConnection (XMLA Discover and Execute as SOAP
/// over HTTP) to the XMLA stand-in (stubs/XmlaServer) on a free loopback port.
/// </summary>
public class OlapXmlaSoapTests : IDisposable
{
    readonly XmlaServer.XmlaServer _server;
    readonly string _url;

    public OlapXmlaSoapTests()
    {
        // Port 0 lets the system pick a free port. The probe is stopped at once so the server can
        // bind that port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        this._url = "http://127.0.0.1:" + port + "/xmla/";
        this._server = new XmlaServer.XmlaServer(this._url);
        this._server.Start();
    }

    public void Dispose()
    {
        // xUnit builds a new instance per test, so each test starts and disposes its own server.
        this._server.Dispose();
    }

    XmlaDataSourceInternal CreateSource(string catalog, string cube, IOlapDataProviderFactory factory)
    {
        var source = new XmlaDataSourceInternal(new MdxDataSourceOptions
        {
            Catalog = catalog,
            Cube = cube,
            Rows = cube == null ? null : "[Region].[Region].[Region]",
            Columns = cube == null ? null : "[Year].[Year].[Year]",
            Measures = cube == null ? null : "[Measures].[Amount]",
            DataProviderFactory = factory,
        });
        source.Initialize().Wait();
        return source;
    }

    [Fact]
    public void SourceOverXmlaConnectionListsTheCubesAndGivesTheCellsOfTheJsonProvider()
    {
        var factory = new XmlaSoapDataProviderFactory(new Uri(this._url), null);
        var browse = CreateSource(null, null, factory);
        Assert.Equal(new[] { "SalesCatalog" }, browse.Catalogs.Select(c => c.Name));
        Assert.Equal(new[] { "Sales" }, browse.SetCatalog("SalesCatalog").Result.Select(c => c.Name));
        // The server opened a session on the first request; the later ones ran in it.
        Assert.NotNull(factory.SessionId);

        Result soap = CreateSource("SalesCatalog", "Sales", factory).Update().Result;
        // The same server is read through the other provider, so the two results must match cell
        // for cell.
        Result json = CreateSource("SalesCatalog", "Sales", new RemoteXmlaDataProviderFactory(this._url, null)).Update().Result;

        Assert.Equal(new[] { "2020", "2021" }, soap.Axes[0].Tuples.Select(t => t.Members[0].Caption));
        Assert.Equal(json.Axes[1].Tuples.Select(t => t.Members[0].UniqueName), soap.Axes[1].Tuples.Select(t => t.Members[0].UniqueName));
        // Ordinal, raw value and formatted value are compared together, so a difference in order
        // or formatting shows up.
        Func<Result, string> cells = r => string.Join(";", r.Cells.Select(c =>
            c.CellOrdinal + "=" + Convert.ToDouble(c.Properties["Value"]) + "/" + c.Properties["FmtValue"]));
        Assert.Equal(cells(json), cells(soap));
        // Compared as an object, so the value must come back as a double. A string or an int with
        // the same number would fail.
        Assert.Equal(150.0, soap.Cells.Single(c => c.CellOrdinal == 0).Properties["Value"]);
    }

    [Fact]
    public void WrongCatalogComesBackAsTheServersSoapFault()
    {
        var source = CreateSource(null, null, new XmlaSoapDataProviderFactory(new Uri(this._url), null));

        // Record.Exception captures the failure, and Wait wraps it in an AggregateException.
        var error = Record.Exception(() => source.SetCatalog("Nope").Wait());

        var fault = Assert.IsType<XmlaSoapException>(((AggregateException)error).GetBaseException());
        // The fault text from the server must reach the exception message unchanged.
        Assert.Equal("Either the user does not have access to the 'Nope' database, or the database does not exist.", fault.Message);
    }
}
