using System;

namespace Infragistics.Win
{
	/// <summary>
	/// Event data of the InitializeDataItem event (<see cref="InitializeDataItemHandler"/>).
	/// </summary>
	public class InitializeDataItemEventArgs : EventArgs
	{
	}
}
