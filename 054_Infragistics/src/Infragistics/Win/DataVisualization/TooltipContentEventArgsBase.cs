using System;
using System.Windows.Forms;
using Infragistics.Portable;

namespace Infragistics.Win.DataVisualization
{
	/// <summary>
	/// Base of the arguments of the events that let the application supply tooltip content.
	/// </summary>
	public class TooltipContentEventArgsBase : EventArgs
	{
		/// <summary>
		/// The control shown as the tooltip; a handler may restyle or replace it.
		/// </summary>
		public Control CurrentContent { get; set; }

		/// <summary>
		/// What is known about this update.
		/// </summary>
		public CustomContentUpdateInfo UpdateInfo { get; set; }
	}
}
