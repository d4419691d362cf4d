using Infragistics.Shared;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;

namespace Infragistics.Win
{
	#region InitializeDataItemHandler

	/// <summary>
	/// The delegate for the InitializeDataItem event.
	/// </summary>
	/// <param name="sender">The instance of the component that raised the event.</param>
	/// <param name="e">An <see cref="InitializeDataItemEventArgs"/> instance that contains the event data.</param>
	public delegate void InitializeDataItemHandler(object sender, InitializeDataItemEventArgs e);

	#endregion //InitializeDataItemHandler

}
