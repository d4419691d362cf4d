using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Infragistics.Olap;
using Infragistics.Olap.Xmla;
using Infragistics.Win;
using Infragistics.Win.UltraWinPivotGrid;
using Infragistics.Win.UltraWinPivotGrid.DataSelector;
using Infragistics.Win.UltraWinPivotGrid.UIElements;
using Xunit;

namespace Win.Tests
{
	// The pivot grid and the MDX data selector pointed at an XMLA server (the
	// stand-in, stubs/XmlaServer, on a free loopback port) through the public XmlaDataSource.
	public class PivotGridXmlaTests : IDisposable
	{
		readonly XmlaServer.XmlaServer server;
		readonly Uri url;

		public PivotGridXmlaTests()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			this.url = new Uri("http://127.0.0.1:" + port + "/xmla/");
			this.server = new XmlaServer.XmlaServer(this.url.AbsoluteUri);
			this.server.Start();
		}

		public void Dispose()
		{
			this.server.Dispose();
		}

		static void Show(UltraPivotGrid grid, MdxDataSelector selector, OlapDataSource source)
		{
			var errors = new List<string>();
			source.DataSourceError += (s, e) => errors.Add(e.Reason + " " + e.Exception);
			selector.DataSource = source;
			grid.SetDataSource(source);
			// Up to 2 min: the XMLA client waits on pool threads, and with pool threads that earlier tests of
			// a full run left blocked, Mono adds threads slowly (with 40 blocked the first initialization took 20 s).
			for (int i = 0; i < 6000 && (source.IsBusy || source.Result == null); i++)
				RealInput.Pump(20);
			RealInput.Pump(200);
			Assert.True(source.IsInitialized, "busy " + source.IsBusy + "; " + string.Join("; ", errors));
		}

		[Fact]
		public void GridAndMdxSelectorShowTheServersCubeOverSoapAndJson()
		{
			using (var form = new Form { ClientSize = new Size(700, 400) })
			{
				var grid = new UltraPivotGrid { Dock = DockStyle.Fill, FormatProvider = System.Globalization.CultureInfo.InvariantCulture };
				var selector = new MdxDataSelector { Dock = DockStyle.Right, Width = 150 };
				form.Controls.Add(grid);
				form.Controls.Add(selector);
				form.Show();

				foreach (var transport in new[] { XmlaTransport.Soap, XmlaTransport.Json })
				{
					var source = new XmlaDataSource(this.url, new XmlaDataSourceInitialSettings
					{
						Catalog = "SalesCatalog",
						Cube = "Sales",
						Rows = "[Region].[Region].[Region]",
						Columns = "[Year].[Year].[Year]",
						Measures = "[Measures].[Amount]",
						Transport = transport,
					});
					Show(grid, selector, source);

					var shown = PivotGridTests.Shown(grid);
					Assert.Equal("150", shown["East/2020"]);
					Assert.Equal("70", shown["East/2021"]);
					Assert.Equal("40", shown["South/2021"]);
					Assert.Equal("20", shown["West/2020"]);
					Assert.Equal("300", shown["West/2021"]);
					Assert.Equal("", shown["South/2020"]);

					// The selector lists the server's catalog (read) and cube, the measures and hierarchies.
					selector.UIElement.VerifyChildElements(true);
					var lines = PivotGridTests.Elements<DataSelectorCatalogUIElement>(selector.UIElement).Select(l => l.Line).ToList();
					Assert.Equal(new[] { "SalesCatalog", "Sales" }, lines.Select(l => l.Name));
					Assert.True(lines[0].IsCurrent && !lines[0].IsCube && lines[1].IsCube);
					var items = PivotGridTests.Elements<DataSelectorItemUIElement>(selector.UIElement);
					Assert.Equal(new[] { "Amount", "Quantity" }, items.Where(i => i.Item.IsMeasure).Select(i => i.Item.Caption).OrderBy(c => c));
					Assert.Contains(items, i => i.Item.Caption == "Product");
				}
			}
		}
	}
}
