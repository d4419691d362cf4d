using System.Collections;
using Infragistics.UltraGauge.Resources;
using Xunit;

namespace Win.Tests
{
	public class PartsGaugeTests
	{
		[Fact]
		public void GaugeCollectionAnnouncesEachItemAdded()
		{
			var gauges = new GaugeCollection();
			var added = new ArrayList();
			gauges.ItemAdded += (sender, e) => added.Add(e.Item);

			var gauge = new object();
			((IList)gauges).Add(gauge);

			Assert.Equal(new[] { gauge }, added.ToArray());
			Assert.Single(gauges);
		}
	}
}
