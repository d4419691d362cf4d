using Infragistics.Portable;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// Builds the content of a chart's tooltip from the data the chart hands it.
	/// </summary>
	public abstract class TooltipContentBase
	{
		/// <summary>
		/// Returns the tooltip content for the data, reusing the current content when there is one.
		/// </summary>
		public object UpdateContent(object currentData, object currentContent, CustomContentUpdateInfo updateInfo)
		{
			return this.UpdateContentCore(currentData, currentContent, updateInfo);
		}

		/// <summary>
		/// Builds or updates the content for the data.
		/// </summary>
		protected abstract object UpdateContentCore(object currenData, object currentContent, CustomContentUpdateInfo updateInfo);
	}
}
