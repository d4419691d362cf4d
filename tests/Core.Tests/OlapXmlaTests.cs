using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Infragistics.Olap.Core.Data;
using Infragistics.Olap.Xmla;
using Xunit;

/// <summary>
/// The MDX data source against the XMLA stand-in (stubs/XmlaServer) on 127.0.0.1; the endpoint
/// is the XMLA_SERVER_URL setting when given, else a free local port.
/// </summary>
public class OlapXmlaTests : IDisposable
{
    readonly XmlaServer.XmlaServer _server;
    readonly string _url;

    public OlapXmlaTests()
    {
        this._url = Environment.GetEnvironmentVariable("XMLA_SERVER_URL");
        if (string.IsNullOrEmpty(this._url))
        {
            // Port 0 lets the OS pick a free port. The probe stops at once so the XMLA server can
            // bind that port a moment later.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            this._url = "http://127.0.0.1:" + port + "/xmla/";
        }
        this._server = new XmlaServer.XmlaServer(this._url);
        this._server.Start();
    }

    public void Dispose()
    {
        this._server.Dispose();
    }

    XmlaDataSourceInternal CreateSource(string catalog, string cube)
    {
        var source = new XmlaDataSourceInternal(new MdxDataSourceOptions
        {
            Catalog = catalog,
            Cube = cube,
            Rows = cube == null ? null : "[Region].[Region].[Region]",
            Columns = cube == null ? null : "[Year].[Year].[Year]",
            Measures = cube == null ? null : "[Measures].[Amount]",
            DataProviderFactory = new RemoteXmlaDataProviderFactory(this._url, null),
        });
        // Initialize is waited so that Catalogs, and the cube when one is given, are loaded before
        // any test reads them.
        source.Initialize().Wait();
        return source;
    }

    [Fact]
    public void SetCatalogListsCubesAndMembersAreListed()
    {
        // With no catalog or cube, Rows, Columns and Measures stay null and only the catalog list
        // is loaded.
        var source = CreateSource(null, null);
        Assert.Equal(new[] { "SalesCatalog" }, source.Catalogs.Select(c => c.Name));
        var cubes = source.SetCatalog("SalesCatalog").Result;
        Assert.Equal(new[] { "Sales" }, cubes.Select(c => c.Name));

        source.SetCube("Sales").Wait();
        Assert.Contains(source.CubeCache.Measures, m => m.UniqueName == "[Measures].[Quantity]");

        var regions = source.GetMembersOfLevel("[Region].[Region].[Region]").Result.Select(m => m.Caption).ToList();
        Assert.Equal(new[] { "East", "South", "West" }, regions);
        Assert.Equal(4, source.GetMembersOfHierarchy("[Product].[Product]").Result.Count());
        var children = source.GetMembersOfMember("[Year].[Year].[All]").Result.ToList();
        Assert.Equal(new[] { "[Year].[Year].&[2020]", "[Year].[Year].&[2021]" }, children.Select(m => m.UniqueName));
        Assert.All(children, m => Assert.Equal("[Year].[Year].[All]", m.ParentUniqueName));

        // A level the cube does not have lists no members.
        Assert.Empty(source.GetMembersOfLevel("[Nope].[Nope].[Nope]").Result);
        // Setting a cube of another catalog than the one set fails.
        var other = CreateSource(null, null);
        // SetCube throws at the call itself, not from its task, which is why the returned task is
        // not waited here.
        Assert.IsType<InvalidOperationException>(Record.Exception(() => { other.SetCube("Sales"); }));
    }

    [Fact]
    public void UpdateReturnsTheResultOfTheQuery()
    {
        var source = CreateSource("SalesCatalog", "Sales");
        var result = source.Update().Result;

        Assert.False(result.IsEmpty);
        Assert.Equal(new[] { "2020", "2021" }, result.Axes[0].Tuples.Select(t => t.Members[0].Caption));
        Assert.Equal(new[] { "East", "South", "West" }, result.Axes[1].Tuples.Select(t => t.Members[0].Caption));
        // There are two columns, 2020 and 2021, so a cell's ordinal is row * 2 + column. West is
        // row 2 and 2021 is column 1, which gives ordinal 5.
        Func<int, int, double> value = (column, row) =>
            Convert.ToDouble(result.Cells.Single(c => c.CellOrdinal == row * 2 + column).Properties["Value"]);
        Assert.Equal(150, value(0, 0));
        Assert.Equal(300, value(1, 2));
        // South in 2020 (ordinal 2) has no value and so has no entry in Cells at all.
        Assert.DoesNotContain(result.Cells, c => c.CellOrdinal == 1 * 2 + 0);

        // With nothing changed the same Result comes back without a query.
        Assert.Same(result, source.Update().Result);
    }
}
