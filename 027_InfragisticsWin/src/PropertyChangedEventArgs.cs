using System;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Handles the PropertyChanged event of the controls and components.
	/// </summary>
	public delegate void PropertyChangedEventHandler( object sender, PropertyChangedEventArgs e );

	/// <summary>
	/// The data of the PropertyChanged event: the change, with the chain of changes that caused it.
	/// </summary>
	public class PropertyChangedEventArgs : EventArgs
	{
		private readonly PropChangeInfo changeInfo;

		/// <summary>Wraps the change <paramref name="changeInfo"/>.</summary>
		public PropertyChangedEventArgs( PropChangeInfo changeInfo )
		{
			this.changeInfo = changeInfo;
		}

		/// <summary>The change, whose Trigger chain leads to the change that caused it.</summary>
		public PropChangeInfo ChangeInfo
		{
			get { return this.changeInfo; }
		}
	}
}
