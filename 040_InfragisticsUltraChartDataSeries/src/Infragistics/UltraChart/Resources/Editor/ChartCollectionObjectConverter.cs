using System.ComponentModel;

namespace Infragistics.UltraChart.Resources.Editor
{
	/// <summary>
	/// Type converter of the objects held in the chart's collections (series and the like): they
	/// show as expandable objects in a property grid.
	/// </summary>
	public class ChartCollectionObjectConverter : ExpandableObjectConverter
	{
	}
}
