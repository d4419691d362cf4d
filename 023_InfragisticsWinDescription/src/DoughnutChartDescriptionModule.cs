/*
 * Registers doughnut chart and ring series description metadata with a type description context,
 * doughnut first.
 */
using Infragistics.JScriptGeneration;

namespace Infragistics.Win.Description
{
	public class DoughnutChartDescriptionModule
	{
		public static void Register(TypeDescriptionContext context)
		{
			DoughnutChartDescriptionMetadata.Register(context);
			RingSeriesDescriptionMetadata.Register(context);
		}
	}
}
