using System.Collections.ObjectModel;

namespace Infragistics.Controls.Gauges
{
	/// <summary>
	/// The ranges of a radial gauge.
	/// </summary>
	public class RadialGaugeRangeCollection : ObservableCollection<XamRadialGaugeRange>
	{
	}
}
